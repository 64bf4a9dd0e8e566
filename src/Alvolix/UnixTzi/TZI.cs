/*
 * Short region codes whose Description values hold Windows-style time zone names, such as Eastern
 * Standard Time for USA.
 */
using System.ComponentModel;

namespace Alvolix.UnixTzi {
    public enum TZI {
        [Description("AUS Eastern Standard Time")]
        AUD = 0,
        [Description("Eastern Standard Time")]
        USA = 1,
        [Description("South Africa Standard Time")]
        RSA = 2,
        [Description("Singapore Standard Time")]
        SIN = 3,
        [Description("W. Europe Standard Time")]
        EUR = 4,
        [Description("Universal Coordinated Time")]
        UTC = 5,
    }
}
