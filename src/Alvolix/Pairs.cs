/*
 * Holds a file name paired with the version string recorded for it after an upgrade.
 */
namespace Alvolix
{
    public class Pairs
    {
        public string Filename;
        public string VerNum;
        public Pairs(string fn, string ver)
        {
            this.Filename = fn;
            this.VerNum = ver;
        }
    }
}
