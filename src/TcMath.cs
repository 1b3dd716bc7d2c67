using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Screener_Remote
{
   /// <summary>
   /// Timecode calculations and conversions.
   /// </summary>
   public static class TcMath
   {
      /// <summary>
      /// Gets or sets the current timecode.
      /// </summary>
      /// <value>The current timecode.</value>
      public static string MyTimecode
      {
         get { return MyTc; }
         set { MyTc = value; }
      }


      #region properties

      private static string MyTc = "";
      /// <summary>
      /// The f code sep
      /// </summary>
      private static string FCodeSep = ":";
      /// <summary>
      /// The tc frames
      /// </summary>
      private static int TcFrames = 0;
      /// <summary>
      /// The oper
      /// </summary>
      private static int Oper = 1;

      /// <summary>
      /// Gets the code separator for the timecode. (colon, period, comma, etc.)
      /// </summary>
      /// <value>The code separator for the timecode. (colon, period, comma, etc.).</value>
      public static string gFCodeSep
      {
         get { return FCodeSep; }
         set { FCodeSep = value; }

      }
      /// <summary>
      /// Gets the tc frames.
      /// </summary>
      /// <value>The tc frames.</value>
      public static int gTcFrames
      {
         get { return TcFrames; }
         set { TcFrames = value; }

      }
      /// <summary>
      /// Gets the oper.
      /// </summary>
      /// <value>The oper.</value>
      public static int gOper
      {
         get { return Oper; }
         set { Oper = value; }

      }
      #endregion
      /// <summary>
      /// Format The timecode to look like an Avidd / Exposure format timecode.
      /// </summary>
      /// <param name="Temp">The temporary.</param>
      /// <returns>System.String.</returns>
      private static string FormatTc(string Temp)
      {

         string H = Temp.Substring(0, 2);
         string M = Temp.Substring(2, 2);
         string S = Temp.Substring(4, 2);
         string f = Temp.Substring(6, 2);
         return H + ":" + M + ":" + S + FCodeSep + f;
      }

      /// <summary>
      /// Formats the timecode using the given separator before the frames.
      /// </summary>
      /// <param name="Temp">The temporary.</param>
      /// <param name="sep">The sep.</param>
      /// <returns>System.String.</returns>
      private static string FormatTcEx(string Temp, string sep)
      {

         string H = Temp.Substring(0, 2);
         string M = Temp.Substring(2, 2);
         string S = Temp.Substring(4, 2);
         string f = Temp.Substring(6, 2);
         return H + ":" + M + ":" + S + sep + f;
      }

      #region Private: Clean Off Characters
      /// <summary>
      /// 
      /// Strips out all non-numeric characters when doing timecode based calculations and operations.
      /// </summary>
      /// <param name="Temp">The temporary.</param>
      /// <returns>System.String.</returns>
      private static string CleanOffChars(string Temp)
      {
         //first get rid of all the extra original codes
         Temp = Temp.Replace(":", "");
         Temp = Temp.Replace(";", "");
         Temp = Temp.Replace(",", "");
         Temp = Temp.Replace(".", "");
         Temp = Temp.Replace("'", "");
         return Temp;
      }
      #endregion

      #region Duration
      /// <summary>
      /// Gets the duration between an in and an out timecode, using the separator of the in timecode.
      /// </summary>
      /// <param name="InTime">The in time.</param>
      /// <param name="OutTime">The out time.</param>
      /// <returns>System.String.</returns>
      public static string AdjustedDuration(string InTime, string OutTime)
      {
         if (string.IsNullOrEmpty(InTime))
         {
            return "";
         }
         if (string.IsNullOrEmpty(OutTime))
         {
            return "";
         }
         if (InTime.Length != 11)
         {
            return "";
         }
         if (OutTime.Length != 11)
         {
            return "";
         }
         // This writes the shared FCodeSep. Frames2Tc below and later calls that use the current
         // separator both depend on it.
         FCodeSep = InTime.Substring(8, 1);
         // The out timecode is forced to the in timecode's separator, so both are counted at the
         // same rate. Its digits are kept and never rescaled.
         OutTime = OutTime.Substring(0, 8) + FCodeSep + OutTime.Substring(9, 2);
         // When OutTime is before InTime the duration is clamped to zero, as SubTc does.
         int duration = Tc2Frames(OutTime) - Tc2Frames(InTime);
         if (duration < 0)
         {
            duration = 0;
         }
         return Frames2Tc(duration);
      }
      #endregion

      #region Timecode to Frames
      /// <summary>
      /// Converts a timecode into a frame count. The separator before the frames decides the frame rate.
      /// </summary>
      /// <param name="Temp">The temporary.</param>
      /// <returns>System.Int32.</returns>
      public static int Tc2Frames(string Temp)
      {
         if (string.IsNullOrEmpty(Temp))
         {
            return 0;
         }
         if (Temp.Length != 11)
         {
            return 0;
         }
         // The separator is read before CleanOffChars removes it, because it alone picks the frame
         // rate. An unknown separator falls through and returns 0.
         string sep = Temp.Substring(8, 1);
         Temp = CleanOffChars(Temp);
         // Convert.ToInt32 throws FormatException when a field holds non-digits, for example a
         // separator other than the five that CleanOffChars strips.
         int hrs = Convert.ToInt32(Temp.Substring(0, 2));
         int mins = Convert.ToInt32(Temp.Substring(2, 2));
         int secs = Convert.ToInt32(Temp.Substring(4, 2));
         int frames = Convert.ToInt32(Temp.Substring(6, 2));
         switch (sep)
         {
            case ":":
               // Non-drop 30 fps: 108000 frames per hour, 1800 per minute.
               return hrs * 108000 + mins * 1800 + secs * 30 + frames;
            case ";":
               // Drop-frame (";") hour = 107892 frames: 108000 minus 2 frames in each of 54
               // minutes (every minute except 00,10,...,50). Minutes are handled separately below.
               int total = hrs * 107892 + secs * 30 + frames;
               // Each full ten-minute block is 17982 frames (9 minutes of 1798 plus one of 1800).
               // Example: 00:15:00;00 gives 1*17982 + 5*1798 = 26972.
               int tenmins = mins / 10;
               mins %= 10;
               return total + mins * 1798 + tenmins * 17982;
            case ".":
               // 25 fps: 90000 frames per hour, 1500 per minute.
               return hrs * 90000 + mins * 1500 + secs * 25 + frames;
            case ",":
               return hrs * 86400 + mins * 1440 + secs * 24 + frames;
            case "'":
               // 23.976 is counted here as plain 24 fps, the same as ",". Tc2Frames2398 is the
               // path that scales by 23.976.
               return hrs * 86400 + mins * 1440 + secs * 24 + frames;
         }
         return 0;
      }

      /// <summary>
      /// Converts a 23.976 timecode into a frame count.
      /// </summary>
      /// <param name="Temp">The temporary.</param>
      /// <returns>System.Int32.</returns>
      public static int Tc2Frames2398(string Temp)
      {
         if (string.IsNullOrEmpty(Temp))
         {
            return 0;
         }
         if (Temp.Length != 11)
         {
            return 0;
         }
         FCodeSep = Temp.Substring(8, 1);
         Temp = CleanOffChars(Temp);
         int hrs = Convert.ToInt32(Temp.Substring(0, 2));
         int mins = Convert.ToInt32(Temp.Substring(2, 2));
         int secs = Convert.ToInt32(Temp.Substring(4, 2));
         int frames = Convert.ToInt32(Temp.Substring(6, 2));
         // Each part is truncated to an int on its own, so the result can differ by a frame or two
         // from truncating the total. Example: 01:00:00'00 gives 86313.
         return (int) (hrs * 86313.69f) + (int) (mins * 1438.56f) + (int) (secs * 23.976f) + frames;
      }
      #endregion

      #region Timecode Arithmetic
      /// <summary>
      /// Adds two timecodes at the given frame rate.
      /// </summary>
      /// <param name="t1">The first timecode.</param>
      /// <param name="t2">The second timecode.</param>
      /// <param name="fps">The FPS.</param>
      /// <returns>System.String.</returns>
      public static string AddTcEx(string t1, string t2, int fps)
      {
         if (t1.Length != 11)
         {
            return t1;
         }
         if (t2.Length != 11)
         {
            return t1;
         }
         // Both inputs are relabelled to the rate given by fps before they are counted. The digits
         // are kept as they are, so a timecode taken at another rate is reread rather than
         // converted.
         t1 = FixSep(t1, fps);
         t2 = FixSep(t2, fps);
         int total = Tc2Frames(t1) + Tc2Frames(t2);
         return Frames2TcEx(total, Fps2Sep(fps));
      }

      /// <summary>
      /// Adds two timecodes using the separator of the first one.
      /// </summary>
      /// <param name="t1">The first timecode.</param>
      /// <param name="t2">The second timecode.</param>
      /// <returns>System.String.</returns>
      public static string AddTc(string t1, string t2)
      {
         if (t1.Length != 11)
         {
            return t1;
         }
         if (t2.Length != 11)
         {
            return t1;
         }
         FCodeSep = t1.Substring(8, 1);
         // t2 is relabelled only when its separator differs, so both sums use t1's rate.
         if (t1.Substring(8, 1) != t2.Substring(8, 1))
         {
            t2 = FixSep2(t2, FCodeSep);
         }
         int total = Tc2Frames(t1) + Tc2Frames(t2);
         return Frames2Tc(total);
      }

      /// <summary>
      /// Subtracts the second timecode from the first one, never going below zero.
      /// </summary>
      /// <param name="t1">The first timecode.</param>
      /// <param name="t2">The second timecode.</param>
      /// <returns>System.String.</returns>
      public static string SubTc(string t1, string t2)
      {
         if (t1.Length != 11)
         {
            return t1;
         }
         if (t2.Length != 11)
         {
            return t1;
         }
         FCodeSep = t1.Substring(8, 1);
         t2 = t2.Substring(0, 8) + FCodeSep + t2.Substring(9, 2);
         int total = Tc2Frames(t1) - Tc2Frames(t2);
         // A negative result is clamped to 00:00:00 at the current rate.
         if (total < 0)
         {
            total = 0;
         }
         return Frames2Tc(total);
      }
      #endregion

      #region Timecode from Fields
      /// <summary>
      /// Makes a timecode from a field count.
      /// </summary>
      /// <param name="fields">The fields.</param>
      /// <returns>System.String.</returns>
      public static string Fields2Tc(int fields)
      {
         // Two fields make one frame; an odd count drops its last field.
         fields = fields / 2;
         return Frames2Tc(fields);
      }
      #endregion

      #region Timecode from Frames
      /// <summary>
      /// 
      /// Make a Timecode from Original Frame Counts at the given frame rate.
      /// </summary>
      /// <param name="x">The x.</param>
      /// <param name="framerate">The framerate.</param>
      /// <param name="dropframe">if set to <c>true</c> [dropframe].</param>
      /// <returns>System.String.</returns>
      public static string Frames2TcEx2(int x, int framerate, bool dropframe)
      {
         // Rates above 30 are treated as field rates. Example: 60 becomes 30 and x is halved.
         if (framerate > 30)
         {
            framerate = framerate / 2;
            x = x / 2;
         }
         switch (framerate)
         {
            case 29: //29.97
               FCodeSep = ";";
               break;
            case 30:
               // 30 (or 60) with dropframe is counted as 29.97 drop-frame.
               FCodeSep = dropframe ? ";" : ":";
               break;
            case 25:
               FCodeSep = ".";
               break;
            case 24:
               FCodeSep = ",";
               break;
            case 23: //23.976
               FCodeSep = "'";
               break;
            // Any rate not listed is treated as 29.97 drop-frame.
            default:
               FCodeSep = ";";
               break;
         }
         return Frames2Tc(x);
      }
      #endregion

      #region Timecode by Frames
      /// <summary>
      /// Makes a hours:minutes:seconds.frames timecode from a frame count,
      /// using the current separator.
      /// </summary>
      /// <param name="x">The x.</param>
      /// <returns>System.String.</returns>
      public static string Frames2Tc(int x)
      {
         return Frames2TcEx(x, FCodeSep);
      }
      /// <summary>
      /// Makes a timecode from a frame count, using the given separator
      /// to decide the frame rate.
      /// </summary>
      /// <param name="x">The x.</param>
      /// <param name="sep">The sep.</param>
      /// <returns>System.String.</returns>
      public static string Frames2TcEx(int x, string sep)
      {
         // These defaults are the drop-frame values, used for ";" and any separator not listed
         // below.
         int framesPerHour = 107892; //frames per hour for 29.97 drop frame
         int framesPerMin = 1798; //frames per minute for 29.97 drop frame
         int framesPerSec = 30; //frames per second
         switch (sep)
         {
            case ":":
               framesPerHour = 108000;
               framesPerMin = 1800;
               framesPerSec = 30; //Frames/sec
               break;
            case ".":
               framesPerHour = 90000;
               framesPerMin = 1500;
               framesPerSec = 25; //Frames/sec
               break;
            case ",":
               framesPerHour = 86400;
               framesPerMin = 1440;
               framesPerSec = 24;
               break;
            case "'":
               framesPerHour = 86400;
               framesPerMin = 1440;
               framesPerSec = 24;
               break;
         }
         // -1 asks for the largest value: one frame short of 24 hours at this rate.
         if (x == -1)
         {
            //if it's set to -1 then set x to max value.
            x = framesPerHour * 24;
            x--;
         }
         int hrs = x / framesPerHour;
         // Hours wrap at 24, so frame counts past a day roll over. A negative x gives negative
         // hours that this loop never corrects.
         while (hrs > 23)
         {
            hrs -= 24;
         }
         x %= framesPerHour;
         int mins = 0;
         if (sep == ";")
         {
            // Drop-frame: whole ten-minute blocks first, then 1798-frame minutes. The first minute
            // of each block (1800 frames) stays in x, and the loop stops at 1799; each later minute
            // starts at frame ;02. Example: 26974 gives 1 block and 8992 left, which is 5 minutes
            // of 1798 with 2 frames remaining, so 00:15:00;02; 26972 is 00:14:59;28.
            int tenmins = x / 17982;
            x %= 17982;
            tenmins = tenmins * 10;
            while (x > 1799)
            {
               mins++;
               x -= framesPerMin;
            }
            mins += tenmins;
         }
         else
         {
            mins = x / framesPerMin;
            x %= framesPerMin;
         }
         int secs = x / framesPerSec;
         int frames = x % framesPerSec;


         // Each field is written as two digits; a larger value (e.g. negative) widens the string,
         // and FormatTcEx then cuts it by fixed positions.
         string Tc = string.Format("{0:00}", hrs) + string.Format("{0:00}", mins) + string.Format("{0:00}", secs) +
                     string.Format("{0:00}", frames);
         return FormatTcEx(Tc, sep);
      }
      #endregion

      #region Timecode by Frames 23.976 Only

      /// <summary>
      /// 
      /// Calculate a Timecode from Frames! This only corrrectly works with 23.976!
      /// </summary>
      /// <param name="x">The x.</param>
      /// <returns>System.String.</returns>
      public static string Frames2Tc2398(int x)
      {
         float f = x;
         // 4143052.8 is 48 hours at 23.976 fps (48 * 86313.6); f wraps into two days, and the
         // hours taken from it wrap at 24 below.
         while (f >= 4143052.8f)
         {
            f -= 4143052.8f;
         }
         // 23.976 drops no frames. Each part is taken off as Tc2Frames2398 counts it, truncated,
         // so the two are inverses: 86313 frames, 01:00:00'00 there, gives one hour here.
         int hrs = (int) ((f + 1) / (86313.69f));
         f -= (int) (hrs * 86313.69f);
         while (hrs > 23)
         {
            hrs -= 24;
         }
         int mins = 0;

         mins = (int) ((f + 1) / (1438.56f));
         f -= (int) (mins * 1438.56f);
         int secs = (int) ((f + 1) / 23.976f);
         int frames = (int) (f - (int) (secs * 23.976f));
         string Tc = string.Format("{0:00}", hrs) + string.Format("{0:00}", mins) + string.Format("{0:00}", secs) +
                     string.Format("{0:00}", frames);
         string sTc = FormatTc(Tc);
         // FormatTc used the current FCodeSep; this forces the 23.976 "'" separator.
         sTc = FixSep(sTc, 23);
         return sTc;
      }

      #endregion

      #region Fixing Timecode
      /// <summary>
      /// 
      /// Checks to make sure the timecode follows normal rules of operation
      /// such as a proper range and acts accordingly.
      /// 
      /// Fixes the TC.
      /// </summary>
      /// <param name="Temp">The temporary.</param>
      /// <returns>System.String.</returns>
      public static string FixTc(string Temp)
      {
         //Give it a TC string and it will correct back to the best it can do!
         int t = Tc2Frames(Temp);
         // Round-trip through frames: out-of-range fields are carried, e.g. 00:00:00:45 at 30 fps
         // becomes 00:00:01:15. Invalid input becomes frame 0 at the current separator.
         return Frames2Tc(t);
      }
      #endregion

      #region Private: Pad TC
      /// <summary>
      /// Pads the specified string TC with zeros to eight characters.
      /// </summary>
      /// <param name="Temp">The temporary.</param>
      /// <returns>System.String.</returns>
      private static string PadTc2EightChars(string Temp)
      {
         // Prefixing eight zeros then keeping the last eight left-pads short input. Longer input
         // keeps only its last eight characters.
         Temp = "00000000" + Temp;
         int lngth = Temp.Length;
         string toReturn = Temp;
         if (lngth > 8)
         {
            toReturn = Temp.Remove(0, (lngth - 8));
         }
         return toReturn;
      }
      #endregion

      #region MilliSeconds to Timecode
      /// <summary>
      /// Millisecond to Timecode function.
      /// 
      /// Ms2Tc   the specified ms.
      /// </summary>
      /// <param name="ms">The ms.</param>
      /// <param name="fps">The FPS.</param>
      /// <param name="sep">The sep.</param>
      /// <returns>System.String.</returns>
      public static string Ms2Tc(long ms, float fps, string sep)
      {
         if (sep.Length == 0)
         {
            // An empty separator defaults to 29.97 drop-frame.
            sep = ";";
         }
         FCodeSep = sep;
         string TCReturn = "00:00:00:00";
         // Example: 25 fps gives 40 ms per frame, so 1000 ms becomes 25 frames, truncated.
         float framelen = 1000 / fps;
         int frames = (int) (ms / framelen);
         // Above 30 fps the count is taken as fields and halved. FCodeSep still comes from sep,
         // not from fps.
         if (fps > 30)
         {
            //Assume interlaced so convert to fields instead
            TCReturn = Fields2Tc(frames);
         }
         else
         {
            TCReturn = Frames2Tc(frames);
         }
         return TCReturn;
      }
      #endregion

      #region Frames to Seconds
      /// <summary>
      /// Frames2s  the specified x.
      /// 
      /// Gets the Seconds out of the Frames(x) using the current separator.
      /// </summary>
      /// <param name="x">The x.</param>
      /// <returns>System.Single.</returns>
      public static float Frames2Seconds(int x)
      {
         switch (FCodeSep)
         {
            case ":":
               return (x / 30f);
            case ";":
               return (float)(x / 29.97);
            case ".":
               return (x / 25f);
            case ",":
               return (x / 24f);
            case "'":
               return (float)(x / 23.976);
         }
         return 0;
      }

      #endregion

      #region CopyTcSep
      /// <summary>
      /// Copies the tc sep.
      /// </summary>
      /// <param name="NewTc">The new tc.</param>
      /// <param name="OldTc">The old tc.</param>
      /// <returns>System.String.</returns>
      public static string CopyTcSep(string NewTc, string OldTc)
      {
         if (string.IsNullOrEmpty(OldTc))
         {
            return NewTc;
         }
         if (OldTc.Length != 11)
         {
            return NewTc;
         }
         if (string.IsNullOrEmpty(NewTc))
         {
            return "";
         }
         if (NewTc.Length != 11)
         {
            return NewTc;
         }
         // Only the separator is copied from OldTc. The frame digits of NewTc are not rescaled to
         // its rate.
         return NewTc.Substring(0, 8) + OldTc.Substring(8, 1) + NewTc.Substring(9, 2);
      }
      #endregion

      #region Separator to Integer
      /// <summary>
      /// The FPS sep2 int   the specified sep.
      /// </summary>
      /// <param name="sep">The sep.</param>
      /// <returns>System.Int32.</returns>
      public static int FpsSep2Int(string sep)
      {
         switch (sep)
         {
            case ";":
               return 29; //29.97
            case ":":
               return 30; //30
            case ".":
               return 25;
            case ",":
               return 24;
            case "'":
               return 23; //23.976
         }
         // Unknown separators map to 29 (drop-frame), matching the Fps2Sep default.
         return 29;
      }
      #endregion

      #region Integer to Separator
      /// <summary>
      /// Converts a Framerate like 30 into a ":"
      /// </summary>
      /// <param name="fps">The FPS.</param>
      /// <returns>System.String.</returns>
      public static string Fps2Sep(int fps)
      {
         switch (fps)
         {
            case 29: //29.97
               return ";";
            case 30:
               return ":";
            case 25:
               return ".";
            case 24:
               return ",";
            case 23: //23.976
               return "'";
            default:
               return ";";
         }
      }
      #endregion

      #region Fix Separator Character
      /// <summary>
      /// Fixes the SEP.
      /// </summary>
      /// <param name="tc">The tc.</param>
      /// <param name="fps">The FPS.</param>
      /// <returns>System.String.</returns>
      public static string FixSep(string tc, int fps)
      {
         if (string.IsNullOrEmpty(tc))
         {
            return "";
         }
         if (tc.Length < 11)
         {
            return tc;
         }
         string sep = Fps2Sep(fps);
         // Mid is 1-based, so position 9 is the separator of an 11-character timecode. It is
         // checked before any trimming, so longer input that already matches comes back untrimmed.
         if (Microsoft.VisualBasic.Strings.Mid(tc, 9, 1) == sep)
         {
            //it doesn't need to be fixed
            return tc;
         }
         if (tc.Length > 11)
         {
            // For longer strings only the last 11 characters are kept.
            tc = Microsoft.VisualBasic.Strings.Right(tc, 11);
         }
         return Microsoft.VisualBasic.Strings.Left(tc, 8) + sep + Microsoft.VisualBasic.Strings.Right(tc, 2);
      }
      /// <summary>
      /// Replaces the separator of the tc with the given separator.
      /// </summary>
      /// <param name="tc">The tc.</param>
      /// <param name="sep">The sep.</param>
      /// <returns>System.String.</returns>
      public static string FixSep2(string tc, string sep)
      {
         if (string.IsNullOrEmpty(tc))
         {
            return "";
         }
         if (string.IsNullOrEmpty(sep))
         {
            return tc;
         }
         if (sep.Length < 1)
         {
            return tc;
         }
         if (tc.Length < 11)
         {
            return tc;
         }
         if (tc.Length > 11)
         {
            tc = Microsoft.VisualBasic.Strings.Right(tc, 11);
         }
         // Unlike FixSep, trimming happens first, so the check always sees an 11-character
         // timecode.
         if (Microsoft.VisualBasic.Strings.Mid(tc, 9, 1) == sep)
         {
            //it doesn't need to be fixed
            return tc;
         }
         // Only the first character of sep is used.
         sep = Microsoft.VisualBasic.Strings.Left(sep, 1);
         return Microsoft.VisualBasic.Strings.Left(tc, 8) + sep + Microsoft.VisualBasic.Strings.Right(tc, 2);
      }
      #endregion

      #region FPS To Millisecond
      /// <summary>
      /// 
      /// fps2Ms
      /// </summary>
      /// <param name="fps">The FPS.</param>
      /// <returns>System.Int32.</returns>
      public static int Fps2Ms(int fps)
      {
         switch (fps)
         {
            case 30:
               // Values are whole milliseconds per frame, rounded; at 29.97 and 23.976 they are
               // approximations.
               return 33;
            case 29:
               return 33; //actually 33.37
            case 25:
               return 40;
            case 24:
               return 42;
            case 23:
               return 42; //actually 41.708
            default:
               return 33;
         }
      }
      #endregion
   }
}
