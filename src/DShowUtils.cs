using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DirectShowLib;
using DirectShowLib.DMO;
using System.Runtime.InteropServices.ComTypes;

namespace Screener_Remote
{
    /// <summary>
    /// Static helpers for building and tearing down DirectShow graphs. Many of them swallow errors
    /// and return null, -1 or nothing. The others throw, some after showing a message box.
    /// </summary>
    public static class DShowUtils
    {
        #region Imports ************************************

        /// <summary>
        /// Creates an empty bind context object. 
        /// </summary>
        /// <param name="reserved">Reserved; must be zero.</param>
        /// <param name="ppbc">Address of a pointer variable that receives the IBindCtx pointer.</param>
        /// <returns>This function can return the standard return values E_OUTOFMEMORY and S_OK.</returns>
        [DllImport( "ole32.dll", ExactSpelling = true )]
        public static extern int CreateBindCtx( int reserved, out IBindCtx ppbc );

        /// <summary>
        /// Displays a modal dialog box. The box can contain a number of pages that contain properties for a specified object.
        /// </summary>
        /// <param name="hwndOwner">Handle of the owner window.</param>
        /// <param name="x">Horizontal position of the dialog box, in screen coordinates.</param>
        /// <param name="y">Vertical position of the dialog box, in screen coordinates.</param>
        /// <param name="caption">Caption for the dialog box, or NULL for the default caption.</param>
        /// <param name="objectCount">Number of objects whose property sheets are to be displayed.</param>
        /// <param name="lplpUnk">Address of the array of IUnknown pointers.</param>
        /// <param name="cPages">Number of property pages to be displayed.</param>
        /// <param name="pageClsID">Array of property page CLSIDs.</param>
        /// <param name="lcid">Locale identifier to pass to each property page.</param>
        /// <param name="dwReserved">Reserved. Must be 0.</param>
        /// <param name="lpvReserved"> Reserved. Must be NULL.</param>
        /// <returns>
        /// IOlePropertyFrame::ShowPropertyFrame can return S_OK, E_INVALIDARG, E_OUTOFMEMORY, or an error code from any of the property pages that are displayed.
        /// </returns>
        [DllImport("oleaut32.dll", EntryPoint="OleCreatePropertyFrame", CharSet=CharSet.Auto)]
        internal static extern int OleCreatePropertyFrame( IntPtr hwndOwner, uint x, uint y, [MarshalAs(UnmanagedType.LPWStr)] string caption, uint objectCount, [MarshalAs(UnmanagedType.LPArray,ArraySubType = UnmanagedType.IUnknown)]object[] lplpUnk, int cPages, IntPtr pageClsID, Guid lcid, uint dwReserved, IntPtr lpvReserved );
        #endregion Imports

        //**************************************
        static void checkHR( int hr, string msg )
        {
            // Negative HRESULTs are failures. The message box blocks until the user closes it, and
            // only then is the exception thrown.
            if ( hr < 0 )
            {
                MessageBox.Show(msg);
                DsError.ThrowExceptionForHR( hr );
            }
        }
        /// <summary>
        /// Adds a DMO Wrapper filter to the graph given a CLSID
        /// </summary>
        /// <param name="graph">The graph to use</param>
        /// <param name="clsid">A CLSID of the DMO</param>
        /// <param name="FName">Name to call the filter</param>
        /// <returns>An IBaseFilter interface to the filter or null if it can't be added</returns>
        public static IBaseFilter AddDmoFilter(IGraphBuilder graph, Guid clsid, string FName)
        {
            int hr = 0;
            // The wrapper must be initialised with the DMO's CLSID before it is added, and only
            // DMOs in the video effect category are accepted. Failures throw rather than return
            // null.
            IBaseFilter Filter = (IBaseFilter)(new DMOWrapperFilter());
            IDMOWrapperFilter dmoWrap = (IDMOWrapperFilter)Filter;

            // Init the wrapper
            hr = dmoWrap.Init(clsid, DMOCategory.VideoEffect);
            DMOError.ThrowExceptionForHR(hr);

            // Add it to the graph
            hr = graph.AddFilter(Filter, FName);
            DsError.ThrowExceptionForHR(hr);
            return Filter;
        }

        /// <summary>
        /// utility function to return a Filter without Enumerating - and without the class factory
        /// </summary>
        /// <param name="clsid"></param>
        /// <returns></returns>
        public static IBaseFilter GetFilterObj(Guid clsid)
        {
            Type comType = null;
            object comObj = null;

            try
            {
                comType = Type.GetTypeFromCLSID(clsid);
                comObj = Activator.CreateInstance(comType);

                // Null is returned both when creation throws and when the object is not a filter,
                // and the two cases cannot be told apart.
                return comObj as IBaseFilter;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// utility function to add a specified filter to the graphBuilder
        /// </summary>
        public static IBaseFilter AddFilterFromClsid(IGraphBuilder graphBuilder,
                                Guid clsid,
                                string name)
        {
            if (graphBuilder == null)
                throw new ArgumentNullException("graphBuilder");

            int hr = 0;
            IBaseFilter filter = null;

            try
            {
                Type type = Type.GetTypeFromCLSID(clsid);
                // Any failure, including a failed cast or AddFilter, releases the new object and
                // returns null instead of throwing.
                filter = (IBaseFilter)Activator.CreateInstance(type);
                hr = graphBuilder.AddFilter(filter, name);
                DsError.ThrowExceptionForHR(hr);
            }
            catch
            {
                if (filter != null)
                {
                    Marshal.ReleaseComObject(filter);
                    filter = null;
                }
            }

            return (filter);
        }

        /// <summary>
        /// utility function to connect two filters using the specified pin name
        /// </summary>
        public static int Connectfilters(IGraphBuilder graph, IBaseFilter FromFilter, string FromName, IBaseFilter ToFilter, string ToName, string Msg)
        {
            try
            {
                int hr = 0;

                // See if the required pin exists on the filter
                IPin iPinfrom = GetPin(FromFilter, FromName);
                if (iPinfrom == null)
                {
                    MessageBox.Show(Msg);
                    return -1;
                }

                // See if the required pin exists on the filter
                IPin iPinto = GetPin(ToFilter, ToName);
                if (iPinto == null)
                {
                    MessageBox.Show(Msg);
                    return -1;
                }

                // Connect the pins
                hr = graph.Connect(iPinfrom, iPinto);

                // Connect may insert intermediate filters. If it fails, a direct connection with
                // no preferred media type is tried.
                if (hr < 0)
                    hr = graph.ConnectDirect(iPinfrom, iPinto, null);

                // On failure, checkHR shows Msg and then throws. The catch below turns that into
                // -1, so callers only ever see -1 or a non-negative HRESULT.
                checkHR(hr, Msg);

                return hr;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// collect the specified catagory of filters -
        /// then add the selected filter to the graph
        /// </summary>
        public static IBaseFilter AddFilterByName(IGraphBuilder graphBuilder, Guid deviceCategory, string friendlyName)
        {
            if (graphBuilder == null)
                throw new ArgumentNullException("graphBuilder");

            int hr = 0;
            IBaseFilter filter = null;

            // enumerate all filters of the selected category
            DsDevice[] devices = DsDevice.GetDevicesOfCat(deviceCategory);
            // Names are compared exactly and case-sensitively. The first match is added, and null
            // is returned when none matches. The graph must support IFilterGraph2, or the cast
            // throws.
            for (int i = 0; i < devices.Length; i++)
            {
                // if we have a filter name match,
                if (devices[i].Name.Equals(friendlyName))
                {
                    IFilterGraph2 g2 = (IFilterGraph2)graphBuilder;
                    // add it to the graph
                    hr = g2.AddSourceFilterForMoniker(devices[i].Mon, null, friendlyName, out filter);
                    g2 = null;
                    DsError.ThrowExceptionForHR(hr);
                    break;
                }
            }
            return filter;
        }

        /// <summary>
        /// utility function to create a specific filter in the graph
        /// </summary>
        public static IBaseFilter CreateFilterByName(string filterName, Guid category)
        {
            // The filter is created from the device moniker but is not added to any graph, so the
            // caller must add it. Null is returned when no device name matches.
            int hr = 0;
            DsDevice[] devices = DsDevice.GetDevicesOfCat(category);
            foreach (DsDevice device in devices)
            {
                if (device.Name == filterName)
                {
                    IBaseFilter filter = null;
                    IBindCtx bindCtx = null;
                    try
                    {
                        hr = CreateBindCtx(0, out bindCtx);
                        DsError.ThrowExceptionForHR(hr);
                        Guid filterId = typeof(IBaseFilter).GUID;
                        device.Mon.BindToObject(bindCtx, null, ref filterId, out object obj);
                        filter = (IBaseFilter)obj;
                    }
                    finally
                    {
                        // The bind context is released even when binding throws, and the exception
                        // still reaches the caller.
                        if (bindCtx != null)
                            Marshal.ReleaseComObject(bindCtx);
                    }
                    return filter;
                }
            }
            return null;
        }

        /// <summary>
        /// utility function to find a pin with the required name
        /// </summary>
        public static IPin GetPin(IBaseFilter filter, string pinname)
        {
            IEnumPins epins;
            int hr = filter.EnumPins(out epins);
            checkHR(hr, "Can't enumerate pins");

            IntPtr fetched = Marshal.AllocCoTaskMem(4);
            IPin[] pins = new IPin[1];
            // Next returns 0 only when a pin was fetched, and any other value ends the search.
            // Null is returned when no pin has exactly this name, compared case-sensitively.
            while (epins.Next(1, pins, fetched) == 0)
            {
                PinInfo pinfo;
                pins[0].QueryPinInfo(out pinfo);
                bool found = (pinfo.name == pinname);
                // PinInfo holds a reference to the owning filter, which must be freed whether or
                // not the name matched.
                DsUtils.FreePinInfo(pinfo);
                if (found)
                {
                    Marshal.FreeCoTaskMem(fetched);
                    Marshal.ReleaseComObject(epins);
                    return pins[0];
                }
            }
            Marshal.FreeCoTaskMem(fetched);
            Marshal.ReleaseComObject(epins);
            return null;
        }

        /// <summary>
        /// utility function to detect if a pin is connected to another pin
        /// </summary>
        /// <param name="pin">IPin interface to test</param>
        /// <returns>true=is Connected : false=not Connected</returns>
        public static bool IsPinConnected(IPin pin)
        {
            IPin otherPin = null;

            int hr = pin.ConnectedTo(out otherPin);
            otherPin = null;

            // ConnectedTo fails for an unconnected pin, so a non-negative result means the pin is
            // connected.
            return (hr >= 0);
        }

        /// <summary>
        /// function to disconnect all pins of a filter
        /// </summary>
        /// <param name="graphBuilder">IGraphBuilder interface</param>
        /// <param name="filter">IBaseFilter interface to the filter that needs pins disconnected</param>
        public static void DisconnectAllPins(IGraphBuilder graphBuilder, IBaseFilter filter)
        {
            int hr = 0;

            // get an enumeration of the filter's pins
            IEnumPins iEnum;
            // All pins are collected and the enumerator is released before any pin is
            // disconnected, so the enumeration is never walked while the pins are changing.
            System.Collections.ArrayList iPins = new System.Collections.ArrayList();

            hr = filter.EnumPins(out iEnum);
            DsError.ThrowExceptionForHR(hr);

            // enumerate all the pins
            try
            {
                IPin[] pins = new IPin[1];
                // A null fetched-count pointer is allowed because only one item is requested at a
                // time.
                while (iEnum.Next(pins.Length, pins, IntPtr.Zero) == 0)
                {
                    iPins.Add(pins[0]);
                }
            }
            finally
            {
                while (Marshal.ReleaseComObject(iEnum) > 0);
            }

            foreach (IPin iPin in iPins)
            {
                // Disconnect acts on this pin only, and the pin at the other end stays connected
                // until it is disconnected itself. The result is ignored, so a failure here is
                // silent.
                hr = graphBuilder.Disconnect(iPin);
            }
        }

        /// <summary>
        /// high level function to remove all the filters from a graphBuilder
        /// </summary>
        /// <param name="graphBuilder">IGraphBuilder interface</param>
        public static void RemoveAllFilters(IGraphBuilder graphBuilder)
        {
            int hr = 0;

            if (graphBuilder == null)
                throw new ArgumentNullException("graphBuilder");

            // get the enumeration of the filters
            hr = graphBuilder.EnumFilters(out IEnumFilters enumFilters);
            DsError.ThrowExceptionForHR(hr);


            System.Collections.ArrayList iFilters = new System.Collections.ArrayList();
            try
            {
                IBaseFilter[] filters = new IBaseFilter[1];
                while (enumFilters.Next(filters.Length, filters, IntPtr.Zero) == 0)
                {
                    iFilters.Add(filters[0]);
                }
            }
            finally
            {
                while (Marshal.ReleaseComObject(enumFilters) > 0);
            }

            // cycle through the iterations removing the filters
            foreach (IBaseFilter iFilter in iFilters)
            {
                // disconnect the filter pins
                DisconnectAllPins(graphBuilder, iFilter);

                // The result of RemoveFilter is ignored. The loop below releases each wrapper
                // until its count reaches zero, so any other reference the caller holds to these
                // filters is unusable after this call.
                hr = graphBuilder.RemoveFilter(iFilter); 
                while ( Marshal.ReleaseComObject(iFilter) > 0);
            }
            iFilters = null;
            GC.Collect();
        }

        /// <summary>
        /// utility function to configure the windows aspects of the graph - so that the video preview is fed to the specified control
        /// </summary>
        public static void SetVideoWindow(IGraphBuilder pGraph, Control hWin, int width, int height)
        {
            try
            {
                int hr = 0;
                // If the graph does not expose IVideoWindow, wnd is null, and the resulting
                // exception is swallowed like every other error here.
                IVideoWindow wnd = pGraph as IVideoWindow;


                // set the preview window
                wnd.put_Owner(hWin.Handle);
                wnd.put_WindowStyle((WindowStyle)(WindowStyle.Child | WindowStyle.ClipChildren | WindowStyle.ClipSiblings));
                wnd.put_Visible(OABool.True);

                Rectangle rc = hWin.ClientRectangle;
                // A width of 720 places the preview at three quarters of the client width,
                // centred, and hr is reused as the left offset. For example, a client 800 wide
                // gives a window 600 wide starting at x=100. Any other width fills the client area
                // from x=0, and in that case hr is still 0.
                if (width == 720)
                //width stands as a codeword here
                {
                    width = (int)(rc.Width * 0.75);

                    //center it
                    hr = (rc.Width - width) / 2;
                }
                else
                {
                    width = rc.Right;
                }
                // The window always spans the full client height, starting from the top.
                wnd.SetWindowPosition(hr, 0, width, rc.Bottom);
                wnd = null;
                GC.Collect();
            }
            catch
            {
            }

        }

        /// <summary>
        /// utility function to display a filter's property pages
        /// </summary>
        public static void DisplayPropertyPages(IntPtr Handle, IBaseFilter filter, string CaptionText)
        {
            if (filter == null)
                return;

            // All errors are swallowed, including a filter without property pages, so in that case
            // nothing is shown and the caller is not told.
            try
            {
                int hr;
                ISpecifyPropertyPages pProp = filter as ISpecifyPropertyPages;

                if (pProp == null)
                    throw new ApplicationException("IBaseFilter doesn't implement ISpecifyPropertyPages");

                // Get the ISpecifyPropertyPages for the filter
                hr = pProp.GetPages(out DsCAUUID caGUID);
                DsError.ThrowExceptionForHR(hr);

                // Show the page. 
                IBaseFilter[] FilterArray = new IBaseFilter[1];
                // The dialog opened below is modal and returns only when the user closes it.
                FilterArray[0] = filter;

                // Show the page
                hr = OleCreatePropertyFrame(
                            Handle,			// Parent
                            0,					// x (Reserved)
                            0,					// y (Reserved)
                            CaptionText,		// Caption for the dialog box
                            1,					// Number of filters
                            FilterArray,		// Filters
                            caGUID.cElems,		// Number of property pages
                            caGUID.pElems,		// Array of property page CLSIDs
                            Guid.Empty,			// Locale identifier
                            0,					// Reserved
                            IntPtr.Zero			// Reserved
                            );

                // The CLSID array from GetPages is freed before the dialog's result is checked, so
                // a failed dialog does not leave it allocated.
                Marshal.FreeCoTaskMem(caGUID.pElems);
                DsError.ThrowExceptionForHR(hr);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Utility function to get a video pin with given dimensions
        /// </summary>
        public static AMMediaType GetVInfo(IPin pin, int index)
        {
            if (pin == null)
                return null;

            try
            {
                IAMStreamConfig videoStreamConfig = pin as IAMStreamConfig;
                if (videoStreamConfig == null)
                    return null;

                // the pin/filter has the capability
                int iCount = 0;
                int iSize = 0;
                // iSize is the size of the capability structure that GetStreamCaps fills. That
                // structure is discarded and only the media type is returned. index must be below
                // iCount. The caller owns the returned type and frees it with
                // DsUtils.FreeAMMediaType.
                videoStreamConfig.GetNumberOfCapabilities(out iCount, out iSize);

                if (iCount < 1)
                    return null;
                IntPtr Return = Marshal.AllocCoTaskMem(iSize);
                AMMediaType config = null ;
                videoStreamConfig.GetStreamCaps(index, out config, Return);
                Marshal.FreeCoTaskMem(Return);
                return config;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Utility function to set video pin with given dimensions
        /// </summary>
        public static void SetVInfo(IPin pin, int width, float framerate)
        {
            if (pin == null)
                return;


            IAMStreamConfig videoStreamConfig = pin as IAMStreamConfig;
            if (videoStreamConfig == null)
                return;

            int Found = 0;
            AMMediaType config;

            // The width and frame rate pick a fixed index into the pin's capability list, so this
            // only fits a device whose capabilities come in this order. Widths not listed here,
            // and 720 at any rate other than 25, use index 0. The float comparisons are exact, so
            // 25.0f matches and 24.99f does not.
            switch (width)
            {
                case 720:
                    // default = 0=720x576-24bit(imagesize=1244160bytes)
                    if (framerate == 25.0f)
                    {
                        Found = 2;   // SDI cap 576i50 720x576(1382400)
                    }
                    break;
                case 1280:
                    Found = 9;
                    if (framerate == 25.0f)
                        Found = 8; // Cap 720p25 1280x720(2764800)
                    if (framerate == 50.0f)
                        Found = 8; // Cap 720p25 1280x720(2764800)
                    break;
                case 1920:
                    Found = 6;  // SDI Cap 1080i50 1920x1080(4147200)
                    if (framerate == 25.0f)
                        Found = 5; // SDI Cap 1080i50 1920x1080(4147200)
                    if (framerate == 50.0f)
                        Found = 5; // SDI Cap 1080i50 1920x1080(4147200)
                    break;
            }

            try
            {
                // A null result leaves the pin's format as it was. The result of SetFormat is not
                // checked either.
                config =  GetVInfo(pin, Found);
                if (config == null)
                    return;

                videoStreamConfig.SetFormat(config);
                DsUtils.FreeAMMediaType(config);
            }
            catch
            {
                return;
            }

        }

        public static void SetTcOutput(IPin pin, int what)
        {
            if (pin == null)
                return;

            try
            {
                IAMStreamConfig videoStreamConfig = pin as IAMStreamConfig;
                // GetVInfo returns null for a pin without IAMStreamConfig, so videoStreamConfig is
                // not null once the check below passes. The argument what is used directly as the
                // capability index.
                AMMediaType config = GetVInfo(pin, what);

                if (config == null)
                    return;

                videoStreamConfig.SetFormat(config);
                DsUtils.FreeAMMediaType(config);
                videoStreamConfig.GetFormat(out config);
                DsUtils.FreeAMMediaType(config);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Utility function to get a audio pin with given dimensions
        /// </summary>
        private static AMMediaType GetAInfo(IPin pStill, int index)
        {
            try
            {
                IAMStreamConfig audioStreamConfig = pStill as IAMStreamConfig;
                int iCount = 0;
                int iSize = 0;

                // Unlike GetVInfo there are no null or count checks here. A pin without
                // IAMStreamConfig throws, and the catch returns null.
                audioStreamConfig.GetNumberOfCapabilities(out iCount, out iSize);

                IntPtr Return = Marshal.AllocCoTaskMem(iSize);
                AMMediaType config = null;

                audioStreamConfig.GetStreamCaps(index, out config, Return);
                Marshal.FreeCoTaskMem(Return);

                return config;
            }
            catch
            {
                return null;
            }
        }

        public static void SetAudChans(IPin pin, int numchans)
        {
            if (pin == null)
                return;

            try
            {
                IAMStreamConfig aConfig = pin as IAMStreamConfig;
                AMMediaType cConfig = null;
                // The capability index is half the channel count, except that 16 channels use 7
                // instead of 8. For example, 2 gives 1 and 8 gives 4, and an odd count rounds
                // down, so 3 gives 1.
                int wStart = numchans/2;
                if (numchans == 16)
                    wStart = 7;
                cConfig = GetAInfo(pin, wStart);
                if (cConfig == null)
                    return;
                
                aConfig.SetFormat(cConfig);
                DsUtils.FreeAMMediaType(cConfig);
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// reads the current format of the pin and releases it again
        /// </summary>
        public static void SaveEncoderCurrent(IPin pin)
        {
            if (pin == null)
                return;

            // A pin without IAMStreamConfig makes the call below throw, which ends in a silent
            // return. The format is only read and freed, and nothing is changed.
            IAMStreamConfig fConfig = pin as IAMStreamConfig;
            AMMediaType FormatType = null;
           
            try
            {  
                fConfig.GetFormat(out FormatType);
            }
            catch
            {
                return;
            }
            DsUtils.FreeAMMediaType(FormatType);
            return;
        }

        /// <summary>
        /// Utility function to set video sample grabber
        /// </summary>
        public static ISampleGrabber SetVideoSampleGrabber(IBaseFilter pSampleGrabber)
        {
            try
            {
                AMMediaType mt = new AMMediaType();
                ISampleGrabber SampleGrabber = (ISampleGrabber)pSampleGrabber;
                // The connected type is read first so its other fields are kept, and then video,
                // RGB32 and VideoInfo are forced. The result of this read is ignored, so an
                // unconnected grabber leaves mt empty. SetMediaType only constrains the next
                // connection of the grabber's input pin.
                SampleGrabber.GetConnectedMediaType(mt);

                mt.majorType = MediaType.Video;
                mt.subType = MediaSubType.RGB32;
                mt.formatType = FormatType.VideoInfo;
                mt.fixedSizeSamples = true;

                SampleGrabber.SetMediaType(mt);
                DsUtils.FreeAMMediaType(mt);
                return SampleGrabber;
            }
            catch
            {
                return null;
            }
        }
        /// <summary>
        /// utility function to render samples into a buffer
        /// </summary>
        public static ISampleGrabber SetAudioSampleGrabber(IBaseFilter pAudSampleGrabber, ref short nChannels, ref short wBitsPerSample )
        {
            AMMediaType mt = new AMMediaType();
            ISampleGrabber iAudioGrabber = (ISampleGrabber)pAudSampleGrabber;
            mt.formatType = FormatType.WaveEx;
            // GetConnectedMediaType overwrites mt, including the format type set above. The format
            // block read below exists only once the grabber is connected. There is no catch here,
            // so failures reach the caller.
            iAudioGrabber.GetConnectedMediaType(mt);

            WaveFormatEx wfex = new WaveFormatEx();
            wfex = (WaveFormatEx)Marshal.PtrToStructure(mt.formatPtr, typeof(WaveFormatEx));
            // The connected format block is freed before mt takes its own copy of the format.
            Marshal.FreeCoTaskMem(mt.formatPtr);
            mt.formatPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(wfex));
            Marshal.StructureToPtr( wfex, mt.formatPtr, false );

            // The connected stream's layout is returned through the ref parameters. For example, a
            // 16-bit stereo source gives 2 and 16.
            nChannels = wfex.nChannels;
            wBitsPerSample = wfex.wBitsPerSample;

            iAudioGrabber.SetMediaType(mt);
            // With buffering on, the grabber keeps a copy of the latest sample so it can be read
            // with GetCurrentBuffer.
            iAudioGrabber.SetBufferSamples(true);

            DsUtils.FreeAMMediaType( mt );
            return iAudioGrabber;
        }
        public static ISampleGrabber SetTcSampleGrabber(IBaseFilter pSampleGrabber)
        {
            try
            {
                AMMediaType mt = new AMMediaType();

                // A null subtype lets the grabber accept any text subtype.
                mt.majorType = MediaType.Texts;
                mt.subType = MediaSubType.Null;
                mt.formatType = FormatType.None;
                mt.fixedSizeSamples = true;

                ISampleGrabber SampleGrabber = (ISampleGrabber)pSampleGrabber;
                SampleGrabber.SetMediaType(mt);
                DsUtils.FreeAMMediaType(mt);
                return SampleGrabber;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// utility function to create the file writer object
        /// </summary>
        public static int AddFileWriter(string filename, IGraphBuilder pGraph, IBaseFilter pMuxer, string PinName)
        {
            int hr = 0;

            // An empty filename returns 0 without adding a writer, which is the same value a
            // successful connect returns. A null filename throws.
            if (filename.Length == 0)
                return 0;

            IBaseFilter pFileWriter = (IBaseFilter)new FileWriter();

            // Add the File Writer filter to our graph
            hr = pGraph.AddFilter(pFileWriter, "File writer");
            // checkHR shows the message and throws, and nothing in this method catches it.
            checkHR(hr, "Can't add File writer to graph");

            // Set the output file
            IFileSinkFilter sink = pFileWriter as IFileSinkFilter;
            // 0x80004002 is E_NOINTERFACE. Because checkHR throws, SetFileName is never reached
            // with a null sink.
            if (sink == null)
                checkHR(unchecked((int)0x80004002), "Can't get IFileSinkFilter");

            hr = sink.SetFileName(filename, null);
            checkHR( hr, "Can't set filename");

            // Connect the Multiplexer to the filewriter.
            hr = Connectfilters(pGraph, pMuxer, PinName, pFileWriter, "in", "Can't connect Muxer to File Writer");
            // Connectfilters returns -1 on any failure, and the writer stays in the graph either
            // way.
            return hr;
        }
    }
}
