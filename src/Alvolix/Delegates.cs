/*
 * Callback signatures for flagged status messages and numbered progress-bar percentages.
 */
namespace Alvolix {
    public delegate void NgCallbackHandler(CallbackFlag flag, int param1, int param2, string msg, bool log);

    public delegate void NgProgressHandler(int pbNumber, int percent);
}
