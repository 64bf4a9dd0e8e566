/*
 * Constructing G fills the static Http and Cfg fields only while they are null, so the first
 * callback handler is kept.
 */
using Alvolix.Serializer;

namespace Alvolix {
  public class G {
    public static ELVONIAHttp Http;
    public static ConfigELVONIA Cfg;

    public G(NgCallbackHandler cbh, bool reportProgress) {
      if (Http == null) {
        Http = new ELVONIAHttp();
      }

      if (Cfg == null) {
        Cfg = new ConfigELVONIA(cbh);
      }
    }
  }
}
