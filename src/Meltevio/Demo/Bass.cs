/*
 * Declares P/Invoke bindings to the native BASS audio library in bass.dll and to timeGetTime in
 * winmm.dll, along with the integer constants and sequential structs that those native calls
 * exchange. Nothing here holds state: every method is a static extern that forwards straight to
 * its DLL, which .NET locates and loads the first time one of its methods is called. The constants
 * fall into error codes, flag bits meant to be OR-ed together, and plain enumerations. Several
 * groups reuse the same numbers, so a value only has meaning alongside the call or field it is
 * passed to. The structs mirror native layouts with no padding, so their field order and types
 * must stay as they are.
 */
using System;
using System.Runtime.InteropServices;
namespace Meltevio.Demo

{ 
    internal class Bass{
        /// <summary>
        /// Error codes are plain values, not bits, so compare them with ==. The sequence skips 28,
        /// 30 and 36, which have no constant here, and BASS_ERROR_UNKNOWN sits apart at -1.
        /// </summary>
        public const int BASS_OK = 0;
        public const int BASS_ERROR_MEM = 1;
        public const int BASS_ERROR_FILEOPEN = 2;
        public const int BASS_ERROR_DRIVER = 3;
        public const int BASS_ERROR_BUFLOST = 4;
        public const int BASS_ERROR_HANDLE = 5; 
        public const int BASS_ERROR_FORMAT = 6; 
        public const int BASS_ERROR_POSITION = 7;
        public const int BASS_ERROR_INIT = 8;
        public const int BASS_ERROR_START = 9;
        public const int BASS_ERROR_INITCD = 10;
        public const int BASS_ERROR_CDINIT = 11;
        public const int BASS_ERROR_NOCD = 12;
        public const int BASS_ERROR_CDTRACK = 13;
        public const int BASS_ERROR_ALREADY = 14;
        public const int BASS_ERROR_CDVOL = 15;
        public const int BASS_ERROR_NOPAUSE = 16;
        public const int BASS_ERROR_NOTAUDIO = 17;
        public const int BASS_ERROR_NOCHAN = 18;
        public const int BASS_ERROR_ILLTYPE = 19;
        public const int BASS_ERROR_ILLPARAM = 20;
        public const int BASS_ERROR_NO3D = 21;
        public const int BASS_ERROR_NOEAX = 22;
        public const int BASS_ERROR_DEVICE = 23;
        public const int BASS_ERROR_NOPLAY = 24;
        public const int BASS_ERROR_FREQ = 25;
        public const int BASS_ERROR_NOA3D = 26;
        public const int BASS_ERROR_NOTFILE = 27;
        public const int BASS_ERROR_NOHW = 29;
        public const int BASS_ERROR_EMPTY = 31;
        public const int BASS_ERROR_NONET = 32;
        public const int BASS_ERROR_CREATE = 33;
        public const int BASS_ERROR_NOFX = 34;
        public const int BASS_ERROR_PLAYING = 35;
        public const int BASS_ERROR_NOTAVAIL = 37;
        public const int BASS_ERROR_DECODE = 38;
        public const int BASS_ERROR_DX = 39;
        public const int BASS_ERROR_TIMEOUT = 40;
        public const int BASS_ERROR_UNKNOWN = -1;

        /// <summary>
        /// Device flags are distinct bits, so they combine with OR and are tested with AND; for
        /// example DEVICE_MONO | DEVICE_3D gives 2 | 4 = 6.
        /// </summary>
        public const int DEVICE_8BITS = 1;
        public const int DEVICE_MONO = 2;
        public const int DEVICE_3D = 4;
        public const int DEVICE_LEAVEVOL = 32;
        public const int DEVICE_NOTHREAD = 128;
        public const int DEVICE_LATENCY = 256; 
        public const int DEVICE_VOL1000 = 512;

        public const int OBJECT_DS = 1;
        public const int OBJECT_DS3DL = 2;
		
        /// <summary>
        /// The DSCAPS_ and DSCCAPS_ values are separate sets that share 32 and 64, so a mask must
        /// be read against the set it came from.
        /// </summary>
        public const int DSCAPS_CONTINUOUSRATE = 16;
        public const int DSCAPS_EMULDRIVER = 32;
        public const int DSCAPS_CERTIFIED = 64;
        public const int DSCAPS_SECONDARYMONO = 256;
        public const int DSCAPS_SECONDARYSTEREO = 512;
        public const int DSCAPS_SECONDARY8BIT = 1024;
        public const int DSCAPS_SECONDARY16BIT = 2048;
        public const int DSCCAPS_EMULDRIVER = 32;
        public const int DSCCAPS_CERTIFIED = 64;

        /// <summary>
        /// Each format is its own bit, twelve in all from 0x1 to 0x800, so a mask is tested one
        /// format at a time, e.g. (mask &amp; WAVE_FORMAT_2S16) != 0.
        /// </summary>
        public const int WAVE_FORMAT_1M08 = 0x00000001;
        public const int WAVE_FORMAT_1S08 = 0x00000002;
        public const int WAVE_FORMAT_1M16 = 0x00000004;
        public const int WAVE_FORMAT_1S16 = 0x00000008;
        public const int WAVE_FORMAT_2M08 = 0x00000010;
        public const int WAVE_FORMAT_2S08 = 0x00000020;
        public const int WAVE_FORMAT_2M16 = 0x00000040;
        public const int WAVE_FORMAT_2S16 = 0x00000080;
        public const int WAVE_FORMAT_4M08 = 0x00000100;	 
        public const int WAVE_FORMAT_4S08 = 0x00000200;	 
        public const int WAVE_FORMAT_4M16 = 0x00000400;	 
        public const int WAVE_FORMAT_4S16 = 0x00000800;	

        /// <summary>
        /// Music flags are single bits that combine with OR, and 8 is unused between LOOP and
        /// FT2MOD. BASS_MUSIC_DECODE equals BASS_STREAM_DECODE at 0x200000, and BASS_MUSIC_NOSAMPLE
        /// equals BASS_STREAM_META at 0x400000.
        /// </summary>
        public const int BASS_MUSIC_RAMP = 1;      
        public const int BASS_MUSIC_RAMPS = 2;
        public const int BASS_MUSIC_LOOP = 4;    
        public const int BASS_MUSIC_FT2MOD = 16;  
        public const int BASS_MUSIC_PT1MOD = 32;                   
        public const int BASS_MUSIC_MONO = 64;    
        public const int BASS_MUSIC_3D = 128;     
        public const int BASS_MUSIC_POSRESET = 256;               
        public const int BASS_MUSIC_SURROUND = 512;               
        public const int BASS_MUSIC_SURROUND2 = 1024;
        public const int BASS_MUSIC_STOPBACK = 2048;  
        public const int BASS_MUSIC_FX = 4096;         
        public const int BASS_MUSIC_CALCLEN = 8192;               
        public const int BASS_MUSIC_DECODE = 0x200000;    
        public const int BASS_MUSIC_NOSAMPLE = 0x400000;          
		
        public const int BASS_SAMPLE_8BITS = 1;  
        public const int BASS_SAMPLE_MONO = 2;  
        public const int BASS_SAMPLE_LOOP = 4;                
        public const int BASS_SAMPLE_3D = 8;
        public const int BASS_SAMPLE_SOFTWARE = 16;              
        public const int BASS_SAMPLE_MUTEMAX = 32;                
        public const int BASS_SAMPLE_VAM = 64;                    
        public const int BASS_SAMPLE_FX = 128;                    

        /// <summary>
        /// These three share a two-bit field rather than being independent bits: OVER_VOL |
        /// OVER_POS gives 0x10000 | 0x20000 = 0x30000, which is OVER_DIST, so only one of them can
        /// be set at a time.
        /// </summary>
        public const int BASS_SAMPLE_OVER_VOL = 0x10000;  
        public const int BASS_SAMPLE_OVER_POS = 0x20000;  
        public const int BASS_SAMPLE_OVER_DIST = 0x30000;     

        /// <summary>
        /// BASS_MP3_HALFRATE and BASS_MP3_SETPOS reuse 0x10000 and 0x20000 from the OVER_ values
        /// above, so the same number means different things depending on the call it goes to.
        /// </summary>
        public const int BASS_MP3_HALFRATE = 0x10000;     
        public const int BASS_MP3_SETPOS = 0x20000;                   
        public const int BASS_STREAM_AUTOFREE = 0x40000;  
        public const int BASS_STREAM_RESTRATE = 0x80000;  
        public const int BASS_STREAM_BLOCK = 0x100000;            
        public const int BASS_STREAM_DECODE = 0x200000;   
        public const int BASS_STREAM_META = 0x400000;       
			
		public const int BASS_VAM_HARDWARE = 1;  
		public const int BASS_VAM_SOFTWARE = 2;  
		public const int BASS_VAM_TERM_TIME = 4;  
		public const int BASS_VAM_TERM_DIST = 8;  
		public const int BASS_VAM_TERM_PRIO = 16;  
		
        /// <summary>
        /// 3D modes are exclusive values from 0 to 2, not bits, so they are never OR-ed.
        /// </summary>
        public const int BASS_3DMODE_NORMAL = 0;  
        public const int BASS_3DMODE_RELATIVE= 1; 
        public const int BASS_3DMODE_OFF = 2;     
		
        /// <summary>
        /// Environment indices run from 0 to 25, with -1 for off. EAX_ENVIRONMENT_COUNT is 26, one
        /// past the last index, so a loop over i &lt; COUNT visits all 26 environments and never
        /// touches -1.
        /// </summary>
        public const int EAX_ENVIRONMENT_OFF = -1;
        public const int EAX_ENVIRONMENT_GENERIC = 0;
        public const int EAX_ENVIRONMENT_PADDEDCELL = 1;
        public const int EAX_ENVIRONMENT_ROOM = 2;
        public const int EAX_ENVIRONMENT_BATHROOM = 3;
        public const int EAX_ENVIRONMENT_LIVINGROOM = 4;
        public const int EAX_ENVIRONMENT_STONEROOM = 5;
        public const int EAX_ENVIRONMENT_AUDITORIUM = 6;
        public const int EAX_ENVIRONMENT_CONCERTHALL = 7;
        public const int EAX_ENVIRONMENT_CAVE = 8;
        public const int EAX_ENVIRONMENT_ARENA = 9;
        public const int EAX_ENVIRONMENT_HANGAR = 10;
        public const int EAX_ENVIRONMENT_CARPETEDHALLWAY = 11;
        public const int EAX_ENVIRONMENT_HALLWAY = 12;
        public const int EAX_ENVIRONMENT_STONECORRIDOR = 13;
        public const int EAX_ENVIRONMENT_ALLEY = 14;
        public const int EAX_ENVIRONMENT_FOREST = 15;
        public const int EAX_ENVIRONMENT_CITY = 16;
        public const int EAX_ENVIRONMENT_MOUNTAINS = 17;
        public const int EAX_ENVIRONMENT_QUARRY = 18;
        public const int EAX_ENVIRONMENT_PLAIN = 19;
        public const int EAX_ENVIRONMENT_PARKINGLOT = 20;
        public const int EAX_ENVIRONMENT_SEWERPIPE = 21;
        public const int EAX_ENVIRONMENT_UNDERWATER = 22;
        public const int EAX_ENVIRONMENT_DRUGGED = 23;
        public const int EAX_ENVIRONMENT_DIZZY = 24;
        public const int EAX_ENVIRONMENT_PSYCHOTIC = 25;
        public const int EAX_ENVIRONMENT_COUNT = 26;
   
        /// <summary>
        /// These are declared uint, unlike the int groups above, so no cast is needed where a uint
        /// is expected.
        /// </summary>
        public const uint BASS_3DALG_DEFAULT = 0;
        public const uint BASS_3DALG_OFF = 1;
        public const uint BASS_3DALG_FULL = 2;
        public const uint BASS_3DALG_LIGHT = 3;
 
        /// <summary>
        /// Sync types are plain values, and BASS_SYNC_POS and BASS_SYNC_MUSICPOS are both 0, so a
        /// stored 0 cannot tell them apart.
        /// </summary>
        public const uint BASS_SYNC_POS = 0;
        public const uint BASS_SYNC_MUSICPOS = 0;
        public const uint BASS_SYNC_MUSICINST = 1;
        public const uint BASS_SYNC_END = 2;
        public const uint BASS_SYNC_MUSICFX = 3;  
        public const uint BASS_SYNC_META = 4;  
   
        /// <summary>
        /// These modifier bits sit in the top three bits and are OR-ed onto a sync type, e.g.
        /// BASS_SYNC_END | BASS_SYNC_ONETIME gives 0x80000002. They are uint because 0x80000000
        /// exceeds int.MaxValue.
        /// </summary>
        public const uint BASS_SYNC_MESSAGE = 0x20000000;
        public const uint BASS_SYNC_MIXTIME = 0x40000000; 
        public const uint BASS_SYNC_ONETIME = 0x80000000; 
 
        public const int CDCHANNEL = 0;
        public const int RECORDCHAN = 1;
 
        /// <summary>
        /// Channel states are exclusive values from 0 to 3, compared with == rather than masked.
        /// </summary>
        public const int BASS_ACTIVE_STOPPED = 0;
        public const int BASS_ACTIVE_PLAYING = 1;
        public const int BASS_ACTIVE_STALLED = 2;
        public const int BASS_ACTIVE_PAUSED = 3;

        public const int BASS_CDID_IDENTITY = 0;
        public const int BASS_CDID_UPC = 1;
        public const int BASS_CDID_CDDB = 2;
        public const int BASS_CDID_CDDB2 = 3;
  
        /// <summary>
        /// All three set the high bit 0x80000000, and the low bits 0, 1 and 2 choose among them. As
        /// uint they need no unchecked cast.
        /// </summary>
        public const uint BASS_DATA_FFT512 = 0x80000000; 
        public const uint BASS_DATA_FFT1024 = 0x80000001; 
        public const uint BASS_DATA_FFT2048 = 0x80000002; 
    
        public const int BASS_TAG_ID3 = 0;
        public const int BASS_TAG_ID3V2 = 1;
        public const int BASS_TAG_OGG = 2;  
        public const int BASS_TAG_HTTP = 3;	
        public const int BASS_TAG_ICY = 4;	
        public const int BASS_TAG_META = 5;	
   
        /// <summary>
        /// FX types 0 to 8 and the phase values 0 to 4 below are separate numberings that overlap,
        /// so a 2 means DISTORTION in one and PHASE_ZERO in the other.
        /// </summary>
        public const int BASS_FX_CHORUS = 0;
        public const int BASS_FX_COMPRESSOR = 1;
        public const int BASS_FX_DISTORTION = 2;
        public const int BASS_FX_ECHO = 3;
        public const int BASS_FX_FLANGER = 4;
        public const int BASS_FX_GARGLE = 5;
        public const int BASS_FX_I3DL2REVERB = 6;
        public const int BASS_FX_PARAMEQ = 7;
        public const int BASS_FX_REVERB = 8;
        public const int BASS_FX_PHASE_NEG_180 = 0;
        public const int BASS_FX_PHASE_NEG_90 = 1;
        public const int BASS_FX_PHASE_ZERO = 2;
        public const int BASS_FX_PHASE_90 = 3;
        public const int BASS_FX_PHASE_180 = 4;
   
        /// <summary>
        /// OFF and ON are the distinct bits 0x10000 and 0x20000, and LEVEL is a third bit at
        /// 0x40000.
        /// </summary>
        public const int BASS_INPUT_OFF = 0x10000;
        public const int BASS_INPUT_ON = 0x20000;
 
        public const int BASS_INPUT_LEVEL = 0x40000;

        /// <summary>
        /// timeGetTime returns milliseconds as a uint that wraps to 0 after 2^32 ms, about 49.7
        /// days. Unsigned subtraction end - start still gives the right interval across a single
        /// wrap.
        /// </summary>
        [DllImport("winmm.dll")]
        public static extern uint timeGetTime ();

        /// <summary>
        /// No CharSet or CallingConvention is given, so the defaults apply to every import here:
        /// ANSI strings, the platform's default calling convention, and bool marshaled as a 4-byte
        /// Win32 BOOL.
        /// </summary>
        [DllImport("bass.dll")]
        public static extern uint BASS_GetVersion();
 
        /// <summary>
        /// Under the default CharSet, f is marshaled as an ANSI char pointer, so characters missing
        /// from the current ANSI code page are not preserved in the path.
        /// </summary>
        [DllImport("bass.dll")]
        public static extern IntPtr BASS_StreamCreateFile(
        bool mem, 
        string f, 
        uint offset, 
        uint length, 
        uint flags);
  
        [DllImport("bass.dll")]
        public static extern ulong BASS_StreamGetLength(
        IntPtr handle);

        [DllImport("bass.dll")]
        public static extern void BASS_Free();

        [DllImport("bass.dll")]
        public static extern bool BASS_Update();

        [DllImport("bass.dll")]
        public static extern float BASS_GetCPU();

        [DllImport("bass.dll")]
        public static extern bool BASS_Start();

        [DllImport("bass.dll")]
        public static extern bool BASS_Stop();

        [DllImport("bass.dll")]
        public static extern bool BASS_Pause();

        /// <summary>
        /// hWnd is a raw IntPtr, so IntPtr.Zero passes a null window handle. The bool result comes
        /// back from a 4-byte BOOL.
        /// </summary>
        [DllImport("bass.dll")]
        public static extern bool BASS_Init(
			int device, 
			uint freq, 
			uint flags, 
			IntPtr hWnd); 

        [DllImport("bass.dll")]
        public static extern ulong BASS_ChannelGetPosition(
			IntPtr handle); 

        /// <summary>
        /// Boolean is the same type as bool, so flush and the result both marshal as a 4-byte BOOL.
        /// </summary>
        [DllImport("bass.dll")]
        public static extern bool BASS_StreamPlay(
			IntPtr handle, 
			Boolean flush, 
			uint flags); 

        /// <summary>
        /// Pack=1 removes padding, but every field here is 4 bytes, so the layout matches natural
        /// alignment anyway: seven fields make FxChorus 28 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct FxChorus
        { 
            public float	fWetDryMix; 
            public float	fDepth; 
            public float	fFeedback; 
            public float	fFrequency; 
            public uint lWaveform;
            public float	fDelay;	
            public uint lPhase;
        } ;

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct FxCompressor
        { 
            public float	fGain; 
            public float	fAttack; 
            public float	fRelease; 
            public float	fThreshold; 
            public float	fRatio; 
            public float	fPredelay; 
        } ;

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct FxDistortion
        { 
            public float	fGain; 
            public float	fEdge; 
            public float	fPostEQCenterFrequency; 
            public float	fPostEQBandwidth; 
            public float	fPreLowpassCutoff; 
        } ;

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct FxEcho
        { 
            public float	fWetDryMix; 
            public float	fFeedback; 
            public float	fLeftDelay; 
            public float	fRightDelay; 
            /// <summary>
            /// A bool struct field marshals as a 4-byte BOOL by default, so FxEcho is five 4-byte
            /// fields, 20 bytes in all.
            /// </summary>
            public bool		lPanDelay; 
        } ;

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct FxFlanger
        { 
            public float	fWetDryMix; 
            public float	fDepth; 
            public float	fFeedback; 
            public float	fFrequency; 
            public uint lWaveform; 
            public float	fDelay;	
            public uint lPhase; 
        } ;

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct FxGargle
        { 
            public uint dwRateHz;          
            public uint dwWaveShape;   
        } ;

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct FxI3DL2Reverb
        { 
            /// <summary>
            /// This struct mixes int and float fields, all 4 bytes wide: twelve fields give 48
            /// bytes, and the native side reads them in exactly this order.
            /// </summary>
            public int   lRoom; 
            public int   lRoomHF; 
            public float flRoomRolloffFactor; 
            public float flDecayTime; 
            public float flDecayHFRatio; 
            public int   lReflections; 
            public float flReflectionsDelay; 
            public int   lReverb; 
            public float flReverbDelay; 
            public float flDiffusion; 
            public float flDensity; 
            public float flHFReference; 
        } ;     

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct FxParamEq
        { 
            public float	fCenter; 
            public float	fBandwidth; 
            public float	fGain; 
        } ;

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct FxReverb
        { 
            public float	fInGain; 
            public float	fReverbMix; 
            public float	fReverbTime; 
            public float	fHighFreqRTRatio; 
        } ;

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct Info
        { 
            /// <summary>
            /// Filled with Marshal.SizeOf(typeof(Info)), size comes to 48: twelve 4-byte fields,
            /// with eax counted as a 4-byte BOOL.
            /// </summary>
            public uint size; 
            public uint flags; 
            public uint hwsize; // card memory size	
            public uint hwfree;            
            public uint freesam; 
            public uint free3d; 
            public uint minrate;            
            public uint maxrate; 
            public bool eax; 
            public uint a3d; 
            public uint dsver; // DS version	
            public uint latency; // delay
        } ;

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct RecordInfo
        { 
            /// <summary>
            /// RecordInfo follows the same pattern: five 4-byte fields, with singlein as a 4-byte
            /// BOOL, for 20 bytes.
            /// </summary>
            public uint size; 
            public uint flags; 
            public uint formats; 
            public uint inputs; 
            public bool	singlein; 
        } ;

        /// <summary>
        /// Fourteen 4-byte fields give 56 bytes, with uint, int and float fields kept in this
        /// order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct Sample
        { 
           public uint freq; 
           public uint volume; 
           /// <summary>
           /// pan is the only signed integer field in Sample, so it alone can hold negative values.
           /// </summary>
           public int pan; 
           public uint flags; 
           public uint length; 
           public uint max; 
           public uint mode3d; 
           public float mindist; 
           public float maxdist; 
           public uint iangle; 
           public uint oangle; 
           public uint outvol; 
           public uint vam; 
           public uint priority; 
        } ;

        [StructLayout(LayoutKind.Sequential, Pack=1)]
        public struct Vector3D
        { 
            /// <summary>
            /// Three floats in x, y, z order make a 12-byte block with no padding.
            /// </summary>
            public float x; 
            public float y;
            public float z; 
        } ;
    }
}
