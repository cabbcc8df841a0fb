/*
 * Converts a DOCX input, either a file or a byte buffer, into another format through a Tern
 * engine, after checking evaluation and license state before each conversion. Public setters store
 * paper, orientation, margin, header/footer and flag options on the instance. Each conversion then
 * creates a fresh engine in InitConversion, loads the input, applies the stored page options in
 * SetPaper, picks the output format from DRFLAG_CONVERT_TO_TEXT and saves or returns the result.
 * Failures go through PrintError, which either shows a message box or records an id and text for
 * DrsGetLastMessage. License state is static and shared by every instance: CheckEval validates the
 * key and tracks an evaluation start date in the registry, CheckLicenseCount and
 * CheckLicenseCount2 count seats in a remote list keyed by MAC address, and DrawEval consults all
 * of this before converting.
 */
namespace CalvoTia.DR {
   using System;
   using System.IO;
   using System.ComponentModel;
   using System.Drawing.Printing;
   using System.Runtime.InteropServices;
   using System.Net;
   using System.Windows.Forms;
   using Microsoft.Win32;

   using CalvoTia.TE;

   /// <summary>
   /// Per-instance fields hold conversion options and the last message, while the static fields
   /// hold license state, so one successful license call unlocks every Drn in the process.
   /// </summary>
   public class Drn
   {
      /// <summary>
      /// Only XLATE_HTML_TO_RTF is tested in the shown code, where SetPaper compares it with
      /// ConvType to decide on repagination.
      /// </summary>
      public const int XLATE_HTML_TO_RTF = 1;   // HTML source text
      public const int XLATE_RTF_TO_HTML = 2;   // RTF source content

      /// <summary>
      /// Each flag is a distinct power of two, so DrsSetFlags can OR several together and
      /// True(DrsFlags &amp; flag) can test one alone.
      /// </summary>
      public const int DRFLAG_RETURN_MSG_ID      =           1;   // return id of last msg rather than false or true
      public const int DRFLAG_SEGMENT_ONLY       =           2;   // only segment content
      /// <summary>
      /// InitConversion maps this to the engine's base64 picture flag.
      /// </summary>
      public const int DRFLAG_EMBED_PICTURE      =           4;   // create webification embedded string
      public const int DRFLAG_NO_PICT_PATH       =           8;   // only file name to src='file.gif'
      /// <summary>
      /// InitConversion maps this to TED6_WORDPAD_COMPATIBLE_PICT on the engine.
      /// </summary>
      public const int DRFLAG_WORDPAD_COMPATIBLE_PICT
                                                 =          16;   // create wordpad compatible pict format
      /// <summary>
      /// InitConversion maps this to TED6_LIST_TO_TEXT on the engine.
      /// </summary>
      public const int DRFLAG_LIST_TO_TEXT       =          32;   // convert list to text inside tables
      public const int DRFLAG_NO_SPAN_TAG        =         128;   // no span tag to override default font in text
      public const int DRFLAG_NO_FONT            =         256;   // no fonts at all
      public const int DRFLAG_FLASH_SUPPORT      =         512;   // special support for Flash content
      public const int DRFLAG_XLATE_SINGLE_QUOTE =        1024;   // translate single characters < 0x20 to their '&#x' representation
                                                                  //  which include such chars as < and > that would otherwise be dropped!
      public const int DRFLAG_SAVE_PICT_AS_BMP   =        2048;
      /// <summary>
      /// Both conversion methods test this bit to pass output format 0 instead of 2 to
      /// TerSetOutputFormat.
      /// </summary>
      public const int DRFLAG_CONVERT_TO_TEXT   =         4096;   // input is physical RTF and we want to convert it to text
                                                                  //  (may not have RTF output after this but is mush simpler and faster to
                                                                  //   strip the RTF tags with this convresion).

      public const int MSG_FILE_NOT_FOUND=1;

      public const int MSG_NO_EDITOR_INSTANCE=2;

      public const int MSG_READ_ERROR=3;

      public const int MSG_WRITE_ERROR=4;

      public const int MSG_MEMORY_LOCK=5;

      public const int MSG_NO_FILE_SIGNATURE=6;

      public const int MSG_BAD_RTF_FILE=7;

      public const int MSG_BAD_HTML_FILE=8;

      /// <summary>
      /// DrawEval stores this id only in quiet mode, when DRFLAG_RETURN_MSG_ID is set or InServer
      /// is true; otherwise the expiration is shown in a dialog.
      /// </summary>
      public const int MSG_EXPIRED=9;

      public const int MSG_BAD_DOCX_FILE=10;

      /// <summary>
      /// DrawEval sets this id when CheckLicenseCount2 found every seat taken.
      /// </summary>
      public const int MSG_LICENSE_EXCEEDED=12;

      public const int MSG_BAD_LICENSE_NUMBER=13;

      public const int MSG_BAD_LICENSE_KEY=14;

      /// <summary>
      /// DrawEval sets this id when a key without the server marker is used while InServer is true.
      /// </summary>
      public const int MSG_INVALID_SERVER_LICENSE=15;

      public const int MSG_OTHER=99;

      /// <summary>
      /// CheckEval compares keys against this template by length and by three fixed segments. Key
      /// characters at indexes 4 and 10 are not compared, because they carry the server marker and
      /// the seat tier.
      /// </summary>
      static internal string LicenseKey = "XXXXX-XXXXX-XXXXX"; // product key

      /// <summary>
      /// InitConversion passes this to Tern.TerSetLicenseKey before each engine is created.
      /// </summary>
      static internal string TernKey = "<TERN_LICENSE_KEY>";   // Tern component key

      /// <summary>
      /// Starts true and is cleared only by CheckEval when a key matches the template. While it is
      /// true, DrawEval runs the evaluation path.
      /// </summary>
      static internal bool eval=true; // flag denoting an evaluation

      /// <summary>
      /// CheckEval recomputes this from the registry start date each time the evaluation path runs.
      /// </summary>
      static internal bool expired=false; // flag indicating evaluation has expired
      
      /// <summary>
      /// CheckEval sets this to 15 minus the days used. DrawEval shows it in the dialog title.
      /// </summary>
      static internal int EvalDaysRemaining=15;

      static internal int EvalDaysUsed=0;
      
      /// <summary>
      /// Starts at 5, so the first evaluation call to DrawEval increments it to 6, which is not
      /// below 3, and the dialog appears at once. It is then reset to 0, calls raising it to 1 and
      /// 2 pass silently, and the call raising it to 3 shows the dialog again.
      /// </summary>
      static internal int EvalCount=5;

      /// <summary>
      /// When true, CheckEval reads no key file and returns false before touching the registry
      /// date.
      /// </summary>
      static internal bool InIE=false;

      /// <summary>
      /// Exposed as PictureNamePrefix.
      /// </summary>
      internal string DefBasePictFile="HTS_"; // WebObj base file name of pictures

      /// <summary>
      /// Set through InWebServer. It suppresses message boxes in PrintError and DrawEval, and
      /// DrawEval rejects a key without the server marker while it is true.
      /// </summary>
      internal bool InServer;

      /// <summary>
      /// InitConversion reads WebDir.Length, so the constructor sets this to an empty string
      /// instead of leaving it null.
      /// </summary>
      internal string WebDir;

      internal string SrcTagDir;

      internal string ProjectDir;

      /// <summary>
      /// Bit set of DRFLAG_ values changed through DrsSetFlags and read by InitConversion,
      /// PrintError, DrawEval and the conversion methods.
      /// </summary>
      internal int DrsFlags = 0;

      /// <summary>
      /// DrsGetPictName reads this array, with indexes bounded by TotalPicts.
      /// </summary>
      internal string[] PictName;

      internal int TotalPicts;

      internal int MaxPicts;

      /// <summary>
      /// Zero means no message, which is the value DrsResetLastMessage restores. PrintError and
      /// DrawEval store MSG_ ids here.
      /// </summary>
      internal int DrsLastMsg=0;

      internal string DrsLastMsgText="";

      internal string DrsLastDebugMsg="";

      /// <summary>
      /// Each Set flag marks whether the matching DrsSet call was made, so SetPaper overrides only
      /// the options the caller chose.
      /// </summary>
      internal bool PaperSet;

      internal PaperKind PprKind;

      internal int PaperWidth;

      internal int PaperHeight;

      internal bool OrientSet;

      internal bool PaperIsPortrait;

      internal bool MarginSet;

      /// <summary>
      /// These four values are passed unchanged to TerSetMargin in SetPaper, the same call
      /// InitConversion feeds twip values.
      /// </summary>
      internal int MargLeft;

      internal int MargRight;

      internal int MargTop;

      internal int MargBot;

      /// <summary>
      /// SetPaper repaginates only when this equals XLATE_HTML_TO_RTF.
      /// </summary>
      internal int ConvType;

      /// <summary>
      /// CheckLicenseCount builds this name as number_company_product.htm. CheckLicenseCount2 uses
      /// it for both the download and the upload.
      /// </summary>
      static internal string LicenseFile="";
      
      /// <summary>
      /// Holds the first line of a page downloaded in CheckLicenseCount, cut at the first carriage
      /// return. CheckLicenseCount2 uses it when it uploads.
      /// </summary>
      static internal string LicenseWord="";

      /// <summary>
      /// Holds the rotated physical address of the first network interface. It identifies this
      /// machine's line in the seat list.
      /// </summary>
      static internal string MacAddr="";

      /// <summary>
      /// A value of -1 means seats are not counted. This happens for unlimited tiers and after any
      /// network failure. Otherwise it holds the tier size plus 2.
      /// </summary>
      static internal int LicenseCount=-1;
            
      /// <summary>
      /// DrawEval re-runs the seat check once a later day begins.
      /// </summary>
      static internal DateTime LicensePulseDate=DateTime.Today;

      /// <summary>
      /// Cleared by CheckEval when a typed key lacks the server marker at index 4.
      /// </summary>
      static internal bool IsServerLicense=true;

      static internal bool exceeded=false;

      static internal bool BadLicNbr=false;

      /// <summary>
      /// Set by DrsSetLicenseInfo before CheckEval, because CheckLicenseCount trims and sanitizes
      /// it into the license file name.
      /// </summary>
      static internal string LicenseCompany="";
     
      /// <summary>
      /// One header or footer slot. DrsSetHdrFtrText fills type and ptr.
      /// </summary>
      struct StrHdrFtr
         {
         internal char HdrFtrChar;

         internal int type;

         internal string ptr;
         }
      
      /// <summary>
      /// Allocated with four slots on the first DrsSetHdrFtrText call.
      /// </summary>
      StrHdrFtr[] HdrFtr;

      /// <summary>
      /// Setting the folders to empty strings lets InitConversion read WebDir.Length without a null
      /// check. All three page-option flags start false, so SetPaper leaves the engine defaults
      /// alone.
      /// </summary>
      public Drn()
         {
         InServer=false;
         WebFolder="";
         SrcTagFolder="";
         ProjectDir="";
         PaperSet = OrientSet = MarginSet = false;
         }

      /// <summary>
      /// InitConversion uses this as the web folder when WebFolder is empty.
      /// </summary>
      [Description("Project folder, example: c:\\inetpub\\wwwroot\\MyProject")]
      [Category("Operating Environment")]
      public string ProjectFolder
         {
         get {
            return ProjectDir;
            }
         set {
            ProjectDir = value;
            }
         }

      /// <summary>
      /// Mirrors InServer, which turns message boxes into recorded messages.
      /// </summary>
      [Description("Control to be hosted in a server app")]
      [Category("Operating Mode")]
      public bool InWebServer
         {
         get {
            return InServer;
            }
         set {
            InServer = value;
            }
         }

      /// <summary>
      /// When this is not empty, InitConversion hands it to the engine with TerSetWebFolder, and it
      /// takes precedence over ProjectFolder.
      /// </summary>
      [Category("Operating Mode")]
      [Description("Web folder where the html pictures should be saved")]
      public string WebFolder
         {
         get {
            return WebDir;
            }
         set {
            WebDir = value;
            }
         }

      [Category("Operating Mode")]
      [Description("Folder name to add to the 'src' tag file name")]
      public string SrcTagFolder
         {
         get {
            return SrcTagDir;
            }
         set {
            SrcTagDir = value;
            }
         }

      /// <summary>
      /// Reads and writes DefBasePictFile.
      /// </summary>
      [Description("Prefix string to add to the SRC tag file name.")]
      [Category("Operating Mode")]
      public string PictureNamePrefix
         {
         get {
            return DefBasePictFile;
            }

         set {
            DefBasePictFile = value;
            }
         }
      
      /// <summary>
      /// Checks run in order: license, existence, a five-character signature, engine creation, the
      /// "PK" prefix, read, page options, output format, then save. Each failure returns false.
      /// When the license check fails, DrawEval has already recorded or shown its own message.
      /// </summary>
      public bool DrsConvertFile(string InFile, string OutFile)
         {
         bool res=false;

         string signature;

         Tern tern;

         // May show an evaluation dialog, or re-run the daily seat check, before any conversion
         // work.
         bool evalReady=DrawEval();

         if ( !evalReady )
            return false; // should never happen but just incase we are not licensed

         if ( !File.Exists(InFile))
            return PrintError(MSG_FILE_NOT_FOUND, "Input File Not Found!", "DrsConvertFile");

         // ReadFileSignature fails for files with fewer than five characters, so very small files
         // stop here.
         if ( !ReadFileSignature(InFile, out signature) )
            return PrintError(MSG_NO_FILE_SIGNATURE, "Error reading file signature", null);

         if ( !InitConversion( out tern) )
            return false;

         // DOCX files are ZIP packages, and a ZIP local file header begins with the bytes "PK".
         if ( signature[0] != 'P' || signature[1] != 'K' ) // check sum bytes at front
            return PrintError(MSG_BAD_DOCX_FILE, "Input file is not a DOCX file", null);
         
         if ( !tern.ReadTerFile(InFile) ) // get content from tern format
            return PrintError(MSG_READ_ERROR, "Error reading input file", null);

         // Runs after the file is loaded, so caller page options override whatever the document
         // and the InitConversion defaults set.
         SetPaper(tern); // process page options

         tern.TerSetOutputFormat( True(DrsFlags & DRFLAG_CONVERT_TO_TEXT) ? 0 : 2); // set conversion option

         if ( !tern.SaveTerFile(OutFile) )
            return PrintError(MSG_WRITE_ERROR, "Error writing output file", null);

         res=true;
         tern.Dispose();
         return res;
         }
      
      /// <summary>
      /// Follows the same path as DrsConvertFile but works in memory. It returns the engine output
      /// string, or null on any failure, with details left through PrintError.
      /// </summary>
      public string DrsConvertBuffer(byte[] InData)
         {
         string res=null;

         Tern tern;

         bool evalReady=DrawEval();

         if ( !evalReady )
            return null; // should never happen but just incase we are not licensed.

         if ( !InitConversion( out tern) )
            return null;

         // InData must hold at least two bytes for these index reads. Each byte is compared with
         // the character code of 'P' and 'K'.
         if ( InData[0] != 'P' || InData[1] != 'K' ) // check sum at first of buffer
            {
            PrintError(MSG_BAD_DOCX_FILE, "Input bytes does not contain DOCX data", null);
            return null;
            }
         
         if ( !tern.SetTerBuffer(InData, "") ) // get content from tern format
            {
            PrintError(MSG_READ_ERROR, "Error reading input file", null);
            return null;
            }

         SetPaper(tern); // process page options

         tern.TerSetOutputFormat( True(DrsFlags & DRFLAG_CONVERT_TO_TEXT) ? 0 : 2); // set conversion option

         // An empty output string counts as a failure, as does null.
         if ( (res = tern.GetTerBuffer()) == null || res == "" )
            {
            PrintError(MSG_WRITE_ERROR, "Error retrieving output string", null);
            return null;
            }

         tern.Dispose();
         return res;
         }
      
      /// <summary>
      /// HfId must be 0 to 3, otherwise the call returns false and stores nothing. Calling it again
      /// for the same slot overwrites the earlier type and text.
      /// </summary>
      public bool DrsSetHdrFtrText(int HfId, int type, string text)
         {
         if ( HfId<0 || HfId>=4 )
            return false;

         if ( HdrFtr == null )
            HdrFtr = new StrHdrFtr[4];

         HdrFtr[HfId].type = type;
         HdrFtr[HfId].ptr = text;

         return true;
         }
      
      /// <summary>
      /// Only stores the values. SetPaper applies them to the engine during the next conversion.
      /// </summary>
      public bool DrsSetPaperSize(System.Drawing.Printing.PaperKind kind, int width, int height)
         {
         PaperSet=true;
         PprKind=kind;
         PaperWidth=width;
         PaperHeight=height;
         return true;
         }
      
      /// <summary>
      /// Stored until SetPaper applies it through TerSetSectOrient.
      /// </summary>
      public bool DrsSetPaperOrient(bool IsPortrait)
         {
         OrientSet=true;
         PaperIsPortrait=IsPortrait;
         return true;
         }

      /// <summary>
      /// Stored until SetPaper passes all four values to TerSetMargin.
      /// </summary>
      public bool DrsSetPageMargin(int left, int right, int top, int bot)
         {
         MarginSet=true;
         MargLeft=left;
         MargRight=right;
         MargTop=top;
         MargBot=bot;
         return true;
         }

      public int DrsGetPictCount()
         {
         return TotalPicts;
         }
         
      /// <summary>
      /// Any index outside 0 to TotalPicts-1 returns an empty string instead of throwing.
      /// </summary>
      public string DrsGetPictName(int idx)
         {
         if ( idx<0 || idx>=TotalPicts )
            return ("");
         
         return (PictName[idx]);
         }
      
      /// <summary>
      /// Returns the last MSG_ id, or 0 if none. The texts are filled only when PrintError ran in
      /// quiet mode or DrawEval recorded them.
      /// </summary>
      public int DrsGetLastMessage(out string message, out string DebugMsg)
         {
         message=DrsLastMsgText;
         DebugMsg=DrsLastDebugMsg;
         return(DrsLastMsg);
         }
      
      public bool DrsResetLastMessage()
         {
         DrsLastMsg=0;
         DrsLastDebugMsg="";
         DrsLastMsgText="";
         return true;
         }
      
      /// <summary>
      /// When set is true the bits are ORed in, otherwise they are cleared with AND NOT. For
      /// example, flags 36 (4|32) cleared of 4 gives 32. The resulting bit set is returned.
      /// </summary>
      public int DrsSetFlags(bool set, int flags)
         {
         if ( set )
            DrsFlags |= flags;
         else
            ResetUintFlag(ref DrsFlags, flags);

         return DrsFlags;
         }
      
      /// <summary>
      /// Each char keeps only its low 8 bits, so 'é' (0xE9) stays 0xE9 while '€' (U+20AC) becomes
      /// 0xAC. A null input returns null.
      /// </summary>
      public byte[] DrsStrToBytes(string str)
         {
         byte[] pData;
         int lt, i;

         if ( null==str )
            return null;

         lt = str.Length;
         pData = new byte[lt];
         for ( i=0; i < lt; i++ )
            pData[i] = (byte)str[i];

         return pData;
         }
      
      /// <summary>
      /// Any failure while opening or reading the file returns null. The length is cast to int, so
      /// only files under 2 GB fit the buffer.
      /// </summary>
      public byte[] DrsFileToBytes(string file)
         {
         byte[] pData = null;

         int lt;

         BinaryReader br = null;

         try
            {
            // FileShare.Read lets other readers keep the file open while it is read here.
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            lt = (int)fs.Length;
            pData = new byte[lt];
            if ( null != (br = new BinaryReader(fs)) )
               {
               pData = br.ReadBytes(lt);
               br.Close();
               }
            }
         catch (Exception)
            {
            pData = null;
            }

         return pData;
         }

      /// <summary>
      /// An empty path or a missing file returns an empty string. Otherwise StreamReader decodes
      /// the text with its default UTF-8 detection.
      /// </summary>
      public string DrsFileToStr(string file)
         {
         StreamReader sr = null;
         
         string str;
         if ( 0==file.Length )
            return ("");

         if ( !File.Exists(file) )
            return ("");

         if ( null == (sr = new StreamReader(file)) )
            return ("");

         str=sr.ReadToEnd();
         sr.Close();
         return(str);
         }
      
      /// <summary>
      /// Builds a windowless engine with fixed save flags and adds optional picture and list flags
      /// from DrsFlags. It then sets a web folder, a list tab width, a default font and 19.05 mm
      /// (0.75 inch) margins, and always returns true.
      /// </summary>
      internal bool InitConversion(out Tern tern)
         {
         Tern.TerSetLicenseKey(TernKey);

         tern=new Tern(); // create an RTF converter engine

         tern.Width=576; 
         tern.UseWindow=false;

         // These base flags are set on every engine, whatever DrsFlags holds.
         tern.TerSetFlags(true, TernIo.TEDFLAG_ON | TernIo.TEDFLAG_NO_OPTIMIZE_SAVE);
         tern.TerSetFlags2(true, TernFlag2.TED2_SAVE_PICT_AS_BMP);
         tern.TerSetFlags5(true, TernFlag5.TED5_NO_SAVE_FIELDS | TernFlag5.TED5_NO_RULERS);

         if ( True(DrsFlags & DRFLAG_EMBED_PICTURE ) )
            {
            tern.TerSetFlags(true, TernIo.TEDFLAG_BASE64_PICT);
            }

         if ( True(DrsFlags & DRFLAG_WORDPAD_COMPATIBLE_PICT ) )
            {
            tern.TerSetFlags6(true, TernFlag6.TED6_WORDPAD_COMPATIBLE_PICT);
            }

         if ( True(DrsFlags & DRFLAG_LIST_TO_TEXT ) )
            {
            tern.TerSetFlags6(true, TernFlag6.TED6_LIST_TO_TEXT);
            }

         // The engine is put in server mode whatever InWebServer holds.
         tern.InServer=true; // indicate we are directing to a server web folder

         // WebFolder takes precedence over ProjectFolder. When both are empty, no web folder is
         // set.
         if ( WebDir.Length>0 )
            tern.TerSetWebFolder(WebDir);
         else if ( !string.IsNullOrEmpty(ProjectDir) )
            tern.TerSetWebFolder(ProjectDir);

         // set initial list tab size, which is separate from the default tab to allow us to process lists better
         tern.TerSetDefTabWidth((int)(12.7 * Tern.twipsPerMM), false); // set 1/2" list tab width

         // The default font covers text that carries no font of its own.
         tern.SetTerDefaultFont("Times New Roman", 10, 0, System.Drawing.Color.Black, false); // set a default font to handle orphans in content

         // These default margins hold unless DrsSetPageMargin was called, because SetPaper runs
         // later and overrides them.
         tern.TerSetMargin((int)(19.05 * Tern.twipsPerMM), (int)(19.05 * Tern.twipsPerMM), (int)(19.05 * Tern.twipsPerMM), (int)(19.05 * Tern.twipsPerMM), false);

         return true;
         }
      
      /// <summary>
      /// Applies only the options whose Set flag is true. It resizes tables after any page change
      /// and always returns true.
      /// </summary>
      internal bool SetPaper(Tern tern)
         {
         if ( PaperSet )
            tern.TerSetSectPageSize(-1,PprKind,PaperWidth,PaperHeight,false);
         
         if ( OrientSet )
            tern.TerSetSectOrient(PaperIsPortrait, false);

         if ( MarginSet )
            tern.TerSetMargin(MargLeft, MargRight, MargTop, MargBot, false);

         // Any one of the three page options is enough to trigger the table resize.
         if ( PaperSet || OrientSet || MarginSet )
            tern.TerAdjustHtmlTable(); // just cause paper size changed, resize tables to account for that
         
         if ( ConvType==XLATE_HTML_TO_RTF )
            tern.TerRepaginate(false); // important to do this, as consumer expects RTF to provide pagination like Word or WordPad

         return true;
         }

      /// <summary>
      /// Reads the first five characters through a StreamReader, so it sees decoded characters
      /// rather than raw bytes. For the ASCII "PK" prefix these match. It returns false when the
      /// file is missing or shorter than five characters.
      /// </summary>
      internal bool ReadFileSignature(string InpFile, out string pSign)
         {
         int MAX_SIGNATURE=5;
         char[] sigBuff=new char[5];

         int nb;

         StreamReader sr;

         pSign="";
         
         if ( !File.Exists(InpFile) )
            return false;

         if ( null == (sr = new StreamReader(InpFile)) )
            return false;

         nb = sr.Read(sigBuff, 0, MAX_SIGNATURE);
         if ( nb != MAX_SIGNATURE )
            return false;
      
         pSign = new string(sigBuff, 0, MAX_SIGNATURE);
         sr.Close();
         return true;
         }
      
      /// <summary>
      /// Always returns false, so callers can write return PrintError(...). The local eval is
      /// separate from the static license flag. In quiet mode only the id and texts are stored;
      /// otherwise a dialog appears with DebugMsg as its title.
      /// </summary>
      internal bool PrintError(int MsgId, string msg, string DebugMsg)
         {
         bool eval=false;

         if ( (DrsFlags & DRFLAG_RETURN_MSG_ID) > 0 || InServer )
            eval=true;

         DrsLastMsg=MsgId;
         if ( !eval )
            MessageBox.Show(msg, DebugMsg, MessageBoxButtons.OK);
         else
            {
            DrsLastDebugMsg=DebugMsg;
            DrsLastMsgText=msg;
            }

         return false;
         }
      
      /// <summary>
      /// Joins the arguments with single spaces, writes "null object" for null entries, and sends
      /// the result to the debug window or a dialog.
      /// </summary>
      public bool OurPrintf(params object[] msg)
         {
         string msg2="";
         foreach(object x in msg)
            {
            if ( msg2.Length > 0 )
               msg2+=" ";
            if ( null != x )
               msg2 += x.ToString();
            else
               msg2 += ("null object");
            }

         return OurPrintf(msg2, false);
         }
      
      /// <summary>
      /// Joins the arguments the same way as the instance OurPrintf, but appends the line to the
      /// log file.
      /// </summary>
      public bool LogPrintf(params object[] msg)
         {
         string msg2="";
         foreach(object x in msg)
            {
            if ( msg2.Length > 0 )
               msg2+=" ";
            if ( null != x )
               msg2 += x.ToString();
            else
               msg2 += ("null object");
            }

         return OurPrintf(msg2, true);
         }
      
      /// <summary>
      /// Static form of OurPrintf for callers without an instance. It joins the arguments the same
      /// way and goes to the debug window.
      /// </summary>
      public static bool StcPrintf(params object[] msg)
         {
         string msg2="";
         foreach(object x in msg)
            {
            if ( msg2.Length > 0 )
               msg2+=" ";
            if ( null != x )
               msg2 += x.ToString();
            else
               msg2 += ("null object");
            }

         return OurPrintf(msg2, false);
         }
      
      /// <summary>
      /// user32 imports that OurPrintf uses to append text to the edit child of a debug window.
      /// </summary>
      internal class Win32 {
         /// <summary>
         /// GW_CHILD and the three EM_ values are the standard Win32 codes for the first child
         /// window and for edit control selection, replacement and scrolling.
         /// </summary>
         internal const int GW_CHILD = 5;
         
         internal const int EM_SETSEL = 0xB1;
         internal const int EM_SCROLLCARET = 0xB7;
         internal const int EM_REPLACESEL = 0xC2;

         [DllImport("user32.dll", CharSet = CharSet.Auto)]
         internal static extern IntPtr FindWindow(string ClsName, string WinName);

         [DllImport("user32.dll", CharSet = CharSet.Unicode)]
         internal static extern IntPtr GetWindow(IntPtr hWnd, int cmd);

         [DllImport("user32.dll", CharSet = CharSet.Auto)]
         internal static extern bool SendMessage(IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] int Msg, IntPtr wParam, IntPtr lParam);

         [DllImport("user32.dll", CharSet = CharSet.Auto)]
         internal static extern bool SendMessage(IntPtr hWnd, [MarshalAs(UnmanagedType.U4)] int Msg, IntPtr wParam, string lParam);

         }

      /// <summary>
      /// When LogIt is true, appends "timestamp --&gt; message" to a fixed log file. Otherwise it
      /// looks for a top-level window of class DBWin and appends the message to that window's first
      /// child. When no such window exists, it shows a dialog instead.
      /// </summary>
      unsafe static bool OurPrintf(object msg, bool LogIt)
         {

         string ClsName="DBWin";
         string WinName=null;
         IntPtr Wnd;

         string msg2 = msg.ToString();
         
         string LogFile = "c:\\temp\\drn.log";

         if ( LogIt )
            {
            StreamWriter sw=null;
            try
               {
               // Opens in append mode with ASCII encoding, so non-ASCII characters are written as
               // '?'. Failing to open returns false.
               sw = new StreamWriter(LogFile, true, System.Text.Encoding.ASCII);
               }
            catch (Exception)
               {
               return false;
               }

            DateTime dt=DateTime.Now;
            string str=dt.ToString();
            sw.Write(str);
            sw.Write(" --> ");
            sw.WriteLine(msg2);
            sw.Close();
            }
         else
            {
            Wnd = (IntPtr)0;
            Wnd = Win32.FindWindow(ClsName, WinName);
            if ( Wnd == ((IntPtr)0) )
               MessageBox.Show(msg2, "", MessageBoxButtons.OK);
            else
               {
               if ( (Wnd=Win32.GetWindow(Wnd, Win32.GW_CHILD)) != ((IntPtr)0) ) // get child window
                  {
                  bool NeedBreak=false;
                  int i, LgMsg;

                  LgMsg = msg2.Length;
                  // After this loop, i is the index of the first control character, or the message
                  // length when there is none.
                  for ( i=0; i < LgMsg; i++ )
                     {
                     if ( msg2[i] < ' ' )
                        break;
                     }

                  // Short messages, and messages with a control character in the first 32
                  // positions, get CRLF sent as a second write. Other messages get it appended to
                  // the same write. "abc" gives i=3, so a second write is used; a 40-character
                  // plain text gives i=40, so CRLF is appended. Either way the debug window ends
                  // up with a line break.
                  if ( i < 32 )
                     {
                     NeedBreak=true;
                     }

                  if ( !NeedBreak )
                     {
                     msg2 = msg2 + "\r\n";
                     }
                  // Selecting position 0x7fff to 0x7fff puts the caret at the end of any text
                  // shorter than that. The replace then inserts there, and the scroll keeps the
                  // new text in view.
                  Win32.SendMessage(Wnd, Win32.EM_SETSEL, (IntPtr)0x7fff, (IntPtr)0x7fff);
                  Win32.SendMessage(Wnd, Win32.EM_REPLACESEL, (IntPtr)0, msg2);
                  Win32.SendMessage(Wnd, Win32.EM_SCROLLCARET, (IntPtr)0, (IntPtr)0);
                  if ( NeedBreak )
                     {
                     msg2 = "\r\n";
                     Win32.SendMessage(Wnd, Win32.EM_SETSEL, (IntPtr)0x7fff, (IntPtr)0x7fff);
                     Win32.SendMessage(Wnd, Win32.EM_REPLACESEL, (IntPtr)0, msg2);
                     Win32.SendMessage(Wnd, Win32.EM_SCROLLCARET, (IntPtr)0, (IntPtr)0);
                     }
                  }
               }
            }

         return true;
         }

      /// <summary>
      /// Clears the given bits in place and returns the new value.
      /// </summary>
      internal int ResetUintFlag(ref int flags, int flag)
        {
         return flags = flags & ~flag;
        }

      /// <summary>
      /// Returns true at once when already licensed. Without a key argument and outside IE, it
      /// reads a key from one of two files, trimmed to the template length. A key matching the
      /// template clears the evaluation state and may start a seat check. Any other key leaves
      /// evaluation mode on, updates the day counters from the registry and returns false.
      /// </summary>
      static internal bool CheckEval(bool KeyProvided, string nbr, string key)
         {
         bool KeyFileProvided=false;
         string keyName;

         StreamReader sr;

         string KeyEvalPath;

         RegistryKey key1, key2;
         object regval;

         DateTime evalDate;

         if ( !eval ) // if not evaluation just return 
            return true;

         if ( !KeyProvided && !InIE )
            {
            keyName="k:\\drn\\key.txt"; // check first if we are on development tree
            KeyFileProvided=false;
            if ( File.Exists(keyName) )
               KeyFileProvided=true;
            else
               {
               keyName="key_drn.txt";  // then check default path in Windows
               if ( File.Exists(keyName) )
                  KeyFileProvided=true;
               }
            
            // Key files may carry trailing text, so only the leading template-length part is kept.
            if ( KeyFileProvided )
               {
               if ( null != (sr = new StreamReader(keyName)) )
                  {
                  key=sr.ReadToEnd();
                  sr.Close();
                  if ( key.Length > LicenseKey.Length ) // remove any buffer if part of key file
                     key = key.Substring(0, LicenseKey.Length); 
                  }
               }
            }
            
         IsServerLicense=true;
         // Each empty branch means "no match" and falls through to the evaluation code below. Only
         // a key that passes all four tests reaches the else block.
         if ( key.Length != LicenseKey.Length )
            ;
         else if ( key.Substring(0,4) != LicenseKey.Substring(0,4) )
            ;
         else if ( key.Substring(5,5) != LicenseKey.Substring(5,5) )
            ;
         else if ( key.Substring(11,5) != LicenseKey.Substring(11,5) )
            ;
         else
            {
            // A key typed by the caller counts as a server license only with 'S' at index 4. A key
            // read from a file stays a server license.
            if ( !KeyFileProvided && key.Substring(4,1) != "S" )
               IsServerLicense=false;

            eval=expired=false;
            LicenseCount=-1;
            exceeded = BadLicNbr = false;
            // "donthave" is the number passed by DrsSetLicenseKey and DrawEval, and it skips the
            // seat check.
            if ( nbr != "donthave" && IsServerLicense )
               CheckLicenseCount("Drn4", nbr, key);
            return true;
            }
         
         if ( InIE )
            return false;

         KeyEvalPath = "Software\\CalvoTia\\Drn4\\Eval";
         key1 = Microsoft.Win32.Registry.CurrentUser;
         key2 = null;
         regval = null;
         evalDate = DateTime.Now; // if it's not found and failed from error case startup set to now
         
         
         try
            {
            // A missing key or value makes one of these lines throw. The empty catch leaves key2
            // or regval null, and the block below then starts a new evaluation period.
            key2 = key1.OpenSubKey(KeyEvalPath, true); // this fails and throws if key not found
            regval = key2.GetValue("Date");
            evalDate = new DateTime(Convert.ToInt64(regval.ToString())); // this throws if value not found
            }
         catch(Exception)
            {
            }

         if ( key2 == null || regval == null ) // if first error reset date to now
            {
            key2=key1.CreateSubKey(KeyEvalPath);
            evalDate = DateTime.Today;
            // Stores Ticks as a long. The read above parses it back through ToString and
            // Convert.ToInt64.
            key2.SetValue("Date", evalDate.Ticks);
            }
         
         key2.Close();

         // A date written today gives 0 days used and 15 remaining. Fifteen days later, 0 remain
         // and expired becomes true.
         EvalDaysUsed = (DateTime.Today - evalDate).Days;
         EvalDaysRemaining = 15 - EvalDaysUsed;
         expired = (EvalDaysRemaining <= 0);
         return false;
         }

      /// <summary>
      /// Returns true without counting for non-server keys, unlimited tiers and any network
      /// failure, leaving LicenseCount at -1 in the last two cases. It rejects malformed license
      /// numbers with BadLicNbr. Otherwise it builds the license file name and this machine's MAC
      /// id, fetches LicenseWord, and hands over to CheckLicenseCount2.
      /// </summary>
      static internal bool CheckLicenseCount(string product, string nbr, string key)
         // license scheme #2 service: check our data center for valid license number
         {
         int i;

         string License3rd;

         System.Net.NetworkInformation.NetworkInterface[] NetIntfts;

         byte[] pData;

         WebClient wc;
         System.Text.UTF8Encoding utf8;

         exceeded = BadLicNbr = false;
         LicenseCount=-1;

         LicenseFile="";
         LicenseWord="";
         MacAddr="";

         if ( key.Substring(4,1) != "S" )
            return true;

         // The character at index 10 selects the tier.
         License3rd = key.Substring(10, 1);
         
         if ( License3rd == "U" || License3rd == "Z" ) // if unlimited then return ok
            return true;

         // Maps 1, A, B, C, D and E to 1, 5, 10, 20, 50 and 100 seats; any other character gets 1.
         if ( License3rd == "1" )
            LicenseCount = 1;

         else if ( License3rd == "A" )
            LicenseCount = 5;

         else if ( License3rd == "B" )
            LicenseCount = 10;

         else if ( License3rd == "C" )
            LicenseCount = 20;

         else if ( License3rd == "D" )
            LicenseCount = 50;

         else if ( License3rd == "E" )
            LicenseCount = 100;

         else
            LicenseCount = 1;

         // Tier B, for example, ends with 12 allowed entries.
         LicenseCount += 2; // add in 2 Copies a piece for the developer

         if ( LicenseCompany.Length > 10 ) // arbitrary limit of first 10 characters
            LicenseCompany=LicenseCompany.Substring(0, 10);

         // Replace keeps the length unchanged, so the loop index stays valid. For example, "Acme
         // Corp." becomes "Acme-Corp-".
         for ( i=0; i < LicenseCompany.Length; i++ )
            {
            char c = LicenseCompany[i];
            if ( (c >= 'a' && c <= 'z') )
               ;
            else if ( (c >= 'A' && c <= 'Z') )
               ;
            else if ( (c >= '0' && c <= '9') )
               ;
            else
               LicenseCompany=LicenseCompany.Replace(c,'-'); // replace any non valid file name char
            }

        // The number must start with "srab" or "smo" and must contain a hyphen.
        if ( !nbr.StartsWith("srab") && !nbr.StartsWith("smo") )
           {
           BadLicNbr=true;
           return false;
           }

        else if ( nbr.IndexOf("-") < 0 )
            {
            BadLicNbr=true;
            return false;
            }

        if ( nbr.StartsWith("srab") ) // validate LFO order number assigned to us
            {
            int ord=0;
            try
               {
               // For example, "srab41234-x" yields 41234, which lies inside the accepted range. A
               // number too short for five digits throws here and is reported as a bad number.
               string num = nbr.Substring(4,5);
               ord = Convert.ToInt32(num);
               }
            catch
                {
                BadLicNbr=true;
                return false;
                }

            if ( ord < 30000 || ord > 75000 )
                {
                BadLicNbr=true;
                return false;
                }
            }

         // build the basis license file name consisting of the LFO order, license company and product name
         LicenseFile = nbr + "_" + LicenseCompany + "_" + product + ".htm";

         MacAddr="";

         // get MAC address
         try
            {
            if ( !System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() )
               {
               LicenseCount=-1; // cannot check without net access so just default to evaluation copy mode
               return true;
               }

            NetIntfts = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            if ( NetIntfts == null || NetIntfts.Length == 0 )
               {
               LicenseCount=-1; // cannot check without net access so just default to evaluation copy mode
               return true;
               }

            // An address string such as "001122334455" becomes "233445500112", with the first five
            // characters moved to the end.
            MacAddr = NetIntfts[0].GetPhysicalAddress().ToString(); // get mac addr of target computer
            if ( MacAddr.Length > 5 )
               MacAddr = MacAddr.Substring(5) + MacAddr.Substring(0,5); // put in reverse order
            }
         catch (Exception)
            {
            LicenseCount=-1; // cannot check without net access so just default to evaluation copy mode
            return true;
            }

         wc = new WebClient();


         try
            {
            pData = wc.DownloadData("http://www.vendor.example/word.htm");
            }

         catch (Exception)
            {
            LicenseCount=-1; // cannot check without net access so just default to evaluation copy mode
            return true;
            }

         wc.Dispose();

         utf8 = new System.Text.UTF8Encoding();
         LicenseWord = utf8.GetString(pData); // convert byte buffer to string

         // Keeps only the text before the first carriage return. A carriage return at index 0 is
         // not trimmed, because the test is i > 0.
         if ( (i = LicenseWord.IndexOf('\r')) > 0 )  
            LicenseWord = LicenseWord.Substring(0,i);


         return CheckLicenseCount2();
         }

      /// <summary>
      /// Downloads the seat list, where each line has the form &lt;div&gt;mac,yyyyMMdd&lt;/div&gt;,
      /// and keeps lines from other machines dated today or later. If the kept count reaches
      /// LicenseCount, it marks exceeded and returns false. Otherwise it uploads the kept lines
      /// plus this machine's line dated today and returns true, even when the upload fails.
      /// </summary>
      static internal bool CheckLicenseCount2()
         // license scheme #3 service: check our data center for valid license number
         {
         int i;

         string desiredName = "";
         string DelimitedCurDate="";
         char comma=',';
         int count=2;

         exceeded = false;
         // A count of -1 means seats are not tracked, so nothing is downloaded.
         if ( LicenseCount < 0 )  // not internet capable or other err so default to eval mode
            return true;

         DelimitedCurDate = DateTime.Today.ToString("yyyyMMdd");
            
         desiredName = "http://www.vendor.example/license/" + LicenseFile;
         string[] currentAgents = null;
         
         bool FileFound=true;

         byte[] pData=null;
         
         string content="";

         WebClient wc = new WebClient();

         try
            {
            pData = wc.DownloadData(desiredName);
            }
         catch (Exception)
            {
            FileFound=false;
            }
         
         wc.Dispose();

         if ( FileFound && null != pData && pData.Length > 0 )
            {
            char[] chars=new char[pData.Length];
            // Each byte becomes the char with the same code, which matches the byte-per-char write
            // further down.
            for ( i=0; i < pData.Length; i++ )
               chars[i] = (char)pData[i]; // this is quick and dirty fix to the string conversion issue

            content = new string(chars);
            content=content.Replace("<div>","");
            content=content.Replace("</div>","");

            char[] charSeparators = new char[] { '\r', '\n' };

            // RemoveEmptyEntries drops the blank pieces between \r and \n.
            currentAgents = content.Split(charSeparators, StringSplitOptions.RemoveEmptyEntries);
            }


         int CurCount=0;

         if ( null != currentAgents && currentAgents.Length > 0 )
            {
            CurCount = currentAgents.Length;

            for ( i=0; i < currentAgents.Length; i++ )
               {
               string[] data = currentAgents[i].Split(comma);
               if ( null == data || data.Length <= 0 )
                  continue;

               string agent = data[0];
               // Fixed-width yyyyMMdd strings compare in date order. Lines from other machines
               // dated today or later are kept. This machine's own line, malformed lines and older
               // dates are blanked and not counted.
               if ( agent != MacAddr && data.Length == count && string.Compare(data[1],DelimitedCurDate) >= 0 )
                  continue;

               currentAgents[i]="";
               CurCount--;
               }
            }

         // With LicenseCount 12 and twelve other machines recorded today, CurCount is 12 and this
         // machine is refused.
         if ( CurCount >= LicenseCount )
            {
            exceeded=true;
            return false;
            }

         // Converting '\n' to a string makes this a string concatenation giving "\r\n", instead of
         // adding two char codes into an int.
         string crland = '\r' + '\n'.ToString();
         content="";
         if ( null != currentAgents )
            {
            for ( i=0; i < currentAgents.Length; i++ )
               {
               if ( currentAgents[i] != "" )
                  {
                  if ( content.Length > 0 )
                     content += crland;

                  content = content + "<div>" + currentAgents[i] + "</div>";
                  }
               }
            }
         
         if ( content.Length > 0 )
            content += crland;

         // This machine is written with today's date, so it keeps counting as a seat until that
         // date is older than the day of a later check.
         content = content + "<div>" + MacAddr + comma + DelimitedCurDate + "</div>";

         // Each char is truncated to one byte, matching the byte-to-char decoding of the download.
         pData=new byte[content.Length];
         for ( i=0; i < content.Length; i++ )
            pData[i] = (byte)content[i];

         try
            {
            System.Net.FtpWebRequest ftpClient =
               (System.Net.FtpWebRequest)System.Net.FtpWebRequest.Create("ftp://www.vendor.example/license/" +
               LicenseFile);
            ftpClient.Method = System.Net.WebRequestMethods.Ftp.UploadFile;

            ftpClient.Credentials = new System.Net.NetworkCredential("<FTP_USER>", LicenseWord + LicenseWord + "b");

            ftpClient.UsePassive = true;
            ftpClient.UseBinary = true;
            ftpClient.KeepAlive = false;

            System.IO.Stream ftpStream = ftpClient.GetRequestStream();
            ftpStream.Write(pData, 0, pData.Length);
            ftpStream.Close();
            }
         catch (Exception)
            {
            }

         // Recorded even when the upload failed, so DrawEval waits for the next day before
         // checking again.
         LicensePulseDate = DateTime.Today;
         return true;
         }
      
      /// <summary>
      /// The order of the checks decides which state wins. Evaluation is reported before a bad
      /// number, and a bad number before an exceeded count.
      /// </summary>
      static public int DrsGetLicenseStatus() // returns: 0=valid, 1=eval, 2=bad lic nbr, 3=exceeded, 4=expired
         {
         if ( eval )
            {
            if ( expired )
               return 4;
            return 1;
            }

         if ( BadLicNbr )
            return 2;

         if ( exceeded )
            return 3;

         return 0;
         }

      /// <summary>
      /// The company is stored first because CheckLicenseCount builds the license file name from
      /// it. The return codes follow DrsGetLicenseStatus, except that an expired evaluation also
      /// returns 1.
      /// </summary>
      static public int DrsSetLicenseInfo(string LicKey, string LicNbr, string CompanyName)
         {
         LicenseCompany=CompanyName;
         CheckEval(true, LicNbr, LicKey);
         if ( eval )
            {
            if ( null != LicKey && LicKey.Length >= 5 && LicKey[4] != 'S' )
               MessageBox.Show("Invalid Product License Key!");
            
            return 1;
            }

         if ( BadLicNbr )
            return 2;

         if ( exceeded )
            return 3;

         return 0;
         }

      /// <summary>
      /// Passing "donthave" validates the key without any seat check. The return value is true once
      /// the key matched.
      /// </summary>
      static internal bool DrsSetLicenseKey(string key)
         {
         CheckEval(true, "donthave", key);
         if ( eval )
            MessageBox.Show("Invalid Product License Key!");
         return !eval;
         }
      
      /// <summary>
      /// Returns true when converting may go ahead. For a license, it re-checks seats once per day
      /// and rejects non-server keys in server mode, as well as exceeded or bad-number states,
      /// recording a message. In evaluation, it shows or records the evaluation notice on a counter
      /// and returns false only after expiry.
      /// </summary>
      internal bool DrawEval()
         {
         string evalMsg;
         string day;

         // In evaluation, this retries the key files on every call, so a key file added later
         // takes effect without a restart.
         if ( eval )
            CheckEval(false, "donthave", ""); // will lose number of copies check but who cares for now
         
         if ( !eval )  // if we now have a good license
            {
            // LicenseCount >= 0 limits the daily re-check to counted server licenses.
            if ( IsServerLicense && LicenseCount >= 0 && DateTime.Today > LicensePulseDate )
               {
               CheckLicenseCount2();
               LicensePulseDate=DateTime.Today;
               }

            if ( !IsServerLicense && InServer )
               {
               DrsLastMsg =  MSG_INVALID_SERVER_LICENSE;
               DrsLastMsgText = "Your license is not valid for Server use!";
               return false;
               }

            if ( IsServerLicense && LicenseCount >= 0 )
               {
               if ( exceeded )
                  {
                  DrsLastMsg=MSG_LICENSE_EXCEEDED;
                  DrsLastMsgText = "No more licenses available! Please consider purchasing addional licenses.";
                  return false;
                  }
               
               if ( BadLicNbr )
                  {
                  DrsLastMsg=MSG_BAD_LICENSE_NUMBER;
                  DrsLastMsgText = "Invalid License Number.  Please refer to your product delivery email for your valid Licnese# starting with a 'srab' or 'smo' prefix.";
                  return false;
                  }
               
               }

            return true;
            }
 
         EvalCount++; // put up eval message every X executions (i.e. View Demo, Licensing Info)
         // Unless expired, two of every three calls skip the notice.
         if ( EvalCount < 3 && !expired )
            return true;
         EvalCount=0;
         
         evalMsg="";
         evalMsg += "Please visit our web site: www.vendor.example to purchase the product.\n";
         evalMsg += "\n";
         evalMsg += "If you have already purchased a license for DOCX to RTF Converter, v4, please set the license \n";
         evalMsg += "using the DrsSetLicenseKey method.  Your license key is available in a \n";
         evalMsg += "distribution file called key.txt.";
         evalMsg += "\n";
         evalMsg += "\n";
         evalMsg += "\n";
         evalMsg += "Thank you.";
         
         if ( EvalDaysRemaining == 1 )
            day="EVALUATION EXPIRING TODAY!";
         else
            day="EVALUATION DAYS REMAINING: "+EvalDaysRemaining.ToString();
         
         // Quiet mode records only expiration. The days-remaining notice is dropped.
         if ( True(DrsFlags & DRFLAG_RETURN_MSG_ID) || InServer )
            {
            if ( expired )
               {
               DrsLastMsg=MSG_EXPIRED;
               DrsLastMsgText = "EVALUATION EXPIRED!";
               }
            }
         else
            MessageBox.Show(evalMsg, expired ? "EVALUATION EXPIRED!" : day, MessageBoxButtons.OK);
  
         return !expired; 
         }
      
      /// <summary>
      /// Turns a masked flag value into a bool, for tests such as True(DrsFlags &amp;
      /// DRFLAG_EMBED_PICTURE).
      /// </summary>
      internal bool True(int val)
         {
         return(val!=0);
         }

      internal bool False(int val)
         {
         return(val==0);
         }

      /// <summary>
      /// Multiplies in 64 bits so that x*y cannot overflow before the division. The quotient is
      /// incremented when the remainder is at least z&gt;&gt;1. For example, MulDiv(10,3,4) gives
      /// 30/4 = 7 with remainder 2, and 2 &gt;= 2, so the result is 8. A z of 0 throws
      /// DivideByZeroException.
      /// </summary>
      internal int MulDiv(int x, int y, int z)
         {
         long q, r, ns;
         ns = (long)x * (long)y;
         q = ns / z;
         r = ns % z;

         if ( r >= (z >> 1) )
            q++;

         return (int)q;
         }


      }
      
   }
