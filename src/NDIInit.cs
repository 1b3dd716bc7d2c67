using System.Collections.Generic;
using System.Threading;
using NewTek;

namespace Screener_Remote
{
    /// <summary>
    /// Starts the NDI runtime and finds the recorders' sources through NDISources.
    /// </summary>
    public static class NDIInit
    {
        public static List<string> SourceNames = new List<string>();

        public static bool InitNDI()
        {
            return NDIlib.initialize();
        }

        /// <summary>
        /// Searches until the list of names found stops growing, for two seconds at most.
        /// </summary>
        public static void InitFindNdiSources()
        {
            NDISources.InitFind();
            int last = -1;
            for (int i = 0; i < 10; i++)
            {
                Thread.Sleep(200);
                NDISources.GetSources();
                if (NDISources.SourceList.Count > 0 && NDISources.SourceList.Count == last) break;
                last = NDISources.SourceList.Count;
            }
            List<string> names = new List<string>();
            foreach (NDIlib.source_t s in NDISources.SourceList)
                names.Add(Misc.Utf82String(s.p_ndi_name));
            names.Sort(System.StringComparer.Ordinal);
            SourceNames = names;
        }

        public static void ShutDown()
        {
            NDISources.ShutDownNdi();
            NDIlib.destroy();
        }
    }
}
