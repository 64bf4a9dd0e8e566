/*
 * Declares a callback type that takes a single integer percent value.
 */
namespace ELVONIA {
    internal delegate void pbCallbackHandler(int percent);
}
