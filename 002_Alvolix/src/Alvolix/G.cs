/*
 * Holds static shared Http and Cfg objects; each construction creates only those still null, so
 * the first instances persist.
 */
namespace Alvolix
{
	/// <summary>
	/// Summary description for G.
	/// </summary>	
	 
	
	public class G
	{
        public static ELVONIAHttp Http;
        public static ConfigELVONIA Cfg;	
    

	 public G(NgCallbackHandler cbh, bool reportProgress)
		{
	      if (Http == null)
			  Http = new ELVONIAHttp();

          if (Cfg == null)
			  Cfg = new ConfigELVONIA(cbh);
		}


	}
}
