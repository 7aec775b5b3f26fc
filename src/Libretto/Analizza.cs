using System; 
using System.Windows.Forms; 

//================================ ANALIZZA

namespace welveVan.Libretto
{ 
    public class Analizza
    {
        // Settati nella routine EstraiMode
        public static int EstraiMode(String Linea) {
            // Tag lines only switch the section state and always return 0, even inside the
            // section.
            if(Linea.StartsWith("[#")) { 
                // eventuali inizi e fine del TAG di sezione
                if(Linea.StartsWith("[#<INFO]")) ImportSezioneCorrente=1;
                // A closing tag resets the state, so later key lines are ignored until the next
                // opening tag.
                if(Linea.StartsWith("[#INFO>]")) ImportSezioneCorrente=0;
                return 0;
            } 
            else {
                // Only lines after "[#<INFO]" are read; the flag is static, so it carries across
                // calls and files.
                if (ImportSezioneCorrente==1) { 
                    // ho individuato una sezione libero
                    // oltre il TAG puo' esserci la chiave--->  valore
                    String strKey;
                    String strVal;
                    strKey=Stringhe.TokenF(Linea,"=",1);
                    strVal=Stringhe.TokenF(Linea,"=",2);
                    
                    // Returns 1 only when a "Mode" key is found, storing its converted value
                    // globally.
                    if(strKey=="Mode") { 
                        SettaggiGlobali.Mode=Stringhe.ToInt(strVal);
                        return 1;
                    } else {
                        return 0;
                    } // fine if key
                } else {
                    // nulla
                    return 0;
                } // fine ImportSezioneCorrente
            } // fine riconoscimento TAG
        } // fine EstraiMode

        public static short ImportSezioneCorrente = 0;
    } // decl class
} // namespace
