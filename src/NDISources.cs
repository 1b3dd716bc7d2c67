/*
 * Keeps a static cache of NDI sources found by one shared finder instance and looks up a source's
 * position in that cache by name. GetSourceIndex checks the cache first and otherwise refreshes it
 * through GetSources. GetSources creates the finder on demand through InitFind and copies the
 * native source array into SourceList. ShutDownNdi destroys the finder and clears its handle so
 * the next lookup builds a new one. SetTallyIndicators sends program and preview tally flags to a
 * receiver handle the caller supplies.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

using NewTek;

namespace Screener_Remote
{
    public static class NDISources
    {
        public static List<NDIlib.source_t> SourceList = new List<NDIlib.source_t>();
        public static string NdiGroups = "";
        private static IntPtr _findInstancePtr;

        public static void InitFind()
        {
            // Setup the discovery parameters
            IntPtr groups_ptr = IntPtr.Zero;
            // With no groups set, the finder gets a null group pointer instead of an empty string.
            if (!String.IsNullOrEmpty(NdiGroups))
                groups_ptr = Misc.StringToUtf8(NdiGroups);

            // The loopback address is passed as an extra IP to query sources on this machine too.
            IntPtr PTR_EXTRA_IPS = Misc.StringToUtf8("127.0.0.1");

            var find_create_desc = new NDIlib.find_create_t
            {
                p_groups = groups_ptr,
                show_local_sources = true,
                p_extra_ips = PTR_EXTRA_IPS
            };

            // Create the source discovery instance
            if (_findInstancePtr != IntPtr.Zero)
                NDIlib.find_destroy(_findInstancePtr);

            // Any previous finder was destroyed just above, so repeated calls leave only one
            // finder.
            _findInstancePtr = NDIlib.find_create_v2(ref find_create_desc);

            // Free the strings we allocated
            if (groups_ptr != IntPtr.Zero)
                Marshal.FreeHGlobal(groups_ptr);

            if (PTR_EXTRA_IPS != IntPtr.Zero)
                Marshal.FreeHGlobal(PTR_EXTRA_IPS);

        }

        public static void ShutDownNdi()
        {
            if (_findInstancePtr != IntPtr.Zero)
                NDIlib.find_destroy(_findInstancePtr);
            // Cleared so a later search makes a new finder instead of using the freed one.
            _findInstancePtr = IntPtr.Zero;
        }

        /// <summary>
        /// Decodes each cached name from UTF-8 and returns the index of the first exact match, or
        /// -1.
        /// </summary>
        private static int CompareSources(string SourceName)
        {
            for (int i = 0; i < SourceList.Count; i++)
            {
                var source_name = Misc.Utf82String(SourceList[i].p_ndi_name);
                if (source_name == SourceName)
                    return i;
            }
            return -1;
        }

        public static int GetSourceIndex(string SourceName)
        {
            if (SourceList.Count > 0)
            {
                var index = CompareSources(SourceName);
                if (index > -1)
                    return index;
            }

            // A name that is not cached triggers a refresh. An empty result gets one retry after
            // 100 ms, and the method returns -1 if the list is still empty.
            GetSources();
            if (SourceList.Count == 0)
            {
                Thread.Sleep(100);
                GetSources();
            }

            if (SourceList.Count == 0)
                return -1;

            return CompareSources(SourceName);
        }

        public static void GetSources()
        {
            uint no_sources = 0;
            // The list is cleared first, so an early return leaves it empty rather than stale.
            SourceList.Clear();

            if (_findInstancePtr == IntPtr.Zero)
            {
                InitFind();
                if (_findInstancePtr == IntPtr.Zero)
                    return;
                // Gives the new finder 200 ms to discover sources before the first query.
                Thread.Sleep(200);
            }

            IntPtr p_sources = NDIlib.find_get_current_sources(_findInstancePtr, ref no_sources);
            if (no_sources == 0)
                return;

            int sizeOfSource = Marshal.SizeOf(typeof(NDIlib.source_t));
            for (var i = 0; i < no_sources; i++)
            {
                // Sources sit contiguously in native memory, so element i starts i * sizeOfSource
                // bytes past the start.
                var ptr = IntPtr.Add(p_sources, i * sizeOfSource);
                var source = (NDIlib.source_t)Marshal.PtrToStructure(ptr, typeof(NDIlib.source_t));
                SourceList.Add(source);
            }
        }

        public static void SetTallyIndicators(IntPtr _recvInstancePtr, bool onProgram, bool onPreview)
        {
            // Without a receiver handle there is nothing to tally, so the call does nothing.
            if (_recvInstancePtr == IntPtr.Zero)
                return;

            var tally_state = new NDIlib.tally_t
            {
                on_program = onProgram,
                on_preview = onPreview
            };
            NDIlib.recv_set_tally(_recvInstancePtr, ref tally_state);
        }
    }
}
