/*
 * Holds constants shared across the program: a file path and extension, one-letter section tags,
 * lab mode and sub-mode codes, underline flags and host strings.
 */
using System.Windows.Forms;

namespace galrinix {
	class GK {
		// common
		#region
		public const bool BOOL=false; // default
		#endregion
		// .galrinix file stuffs
		#region
		public const string PATH="Ni_Hao_2_Lab.123";
		public const string EXT=".galrinix";

		/// <summary>
		/// OFFSET and LENGTH index the two entries of a pair, positions 0 and 1.
		/// </summary>
		public const int OFFSET=0; public const int LENGTH  =1; // 2 * ushorts = 4 bytes 

		/// <summary>
		/// All twelve tags are different characters, so no two section kinds share a tag; the
		/// trailing numbers give their order.
		/// </summary>
		public const char CHAR_STRINGS       ='S'; // 0
		public const char CHAR_MAIN_IMAGE    ='I'; // 1
		public const char CHAR_LAB           ='L'; // 2
		public const char CHAR_IMAGE_RECTS   ='P'; // 3
		public const char CHAR_GROUP         ='G'; // 4
		public const char CHAR_TEXT_BUTTON   ='T'; // 5
		public const char CHAR_TEXT_ENTRY    ='E'; // 6
		public const char CHAR_AUDIO_BUTTON  ='B'; // 7
		public const char CHAR_INTS          ='N'; // 8
		public const char CHAR_TEXT_RECTS    ='X'; // 9
		public const char CHAR_MESSAGES      ='W'; // 10
		public const char CHAR_BOXES         ='Z'; // 11
		#endregion
		// .lab data / option controls
		#region
		public const int LAB_IDLE     =-1; // <0
		/// <summary>
		/// LAB_IDLE and LAB_SINGLE are both -1, so an equality test cannot tell them apart.
		/// </summary>
		public const int LAB_SINGLE   =-1; // <0
		public const int LAB_STOP	  = 0; // 0 .. 7	// property stUInt._nT1
		public const int LAB_PLAY     = 1; // 0 .. 7
		public const int LAB_RECORD   = 2; // 0 .. 7
		public const int LAB_REVIEW   = 3; // 0 .. 7
		public const int LAB_REPLAY   = 4; // 0 .. 7
		public const int LAB_ROLEPLAY = 5; // 0 .. 6
		public const int LAB_REPEAT   = 6; // 0 .. 6
		  
		public const int LAB_NOLINK	  =-1;

		/// <summary>
		/// Sub-mode codes 10, 20 and 33 lie above the 0 to 7 mode range, so mode and sub-mode
		/// values do not collide.
		/// </summary>
		public const int LAB_SUB_MP3            =10; // 0, 10, 20, 30 .. 39 // property stUInt._sT2
		public const int LAB_SUB_WAVE           =20; // 0, 10, 20, 30 .. 39 // property stUInt._sT2
		public const int LAB_SUB_ROLEPLAY_REVIEW=33; // 0, 10, 20, 30 .. 39 // property stUInt._sT2
		
		public const int LAB_DEFAULT	= 0; // property _lFU	 
		public const int LAB_UNDERLINE	= 1; // property _lFU   
		#endregion
		// option controls
		#region
		// Home page
		public const string URL_HOST="store.vendor.example";
		public const string URL_HOME="https://store.vendor.example/686f6d65.php";

		public const string URL_USR="<store-user>";
		public const string URL_PWD="<store-password>";
		public const string URL_OK="42"; 
  #endregion
	} // class GK
} // namespace
