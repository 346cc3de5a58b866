/*
 * Process-wide mutable static settings and scratch values that the forms and helpers share.
 * Nothing resets them, so a value set by one caller or test stays set for the rest of the process.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace CyroLix
{
    public class AppConfig
    {
        public static bool isJia = false;
        public static string swver = "1.0.0";
        public static string updateurl = "http://mirror1.example/update/";
        public static string cfile = Path.Combine(Application.StartupPath, "config.xml");
        public static string ename = "CyroLix";
        public static string tmppara1 = "";
        public static string tmppara2 = "";
        public static List<string> tmpparaarray = new List<string>();
        public static Dictionary<string, string> dmtd = new Dictionary<string, string>();
        public static bool mf = false;
        public static string sw5099user = "";
    }
}
