/*
 * Declares a callback type that takes two progress values.
 */
namespace Alvolix.Utils {

	/// <summary>
	/// Both values are passed as long, and the declaration itself enforces no range.
	/// </summary>
	public delegate void pbCallbackHandler(long percentin, long percentout);

}
