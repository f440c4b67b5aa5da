/*
 * Holds the shared card-table assets, seat layouts and sound mapping for a CocosSharp scene hosted
 * in Xamarin.Forms, all as static members. AnimationInitiliase, FillCallout and FillCard fill the
 * static dictionaries and image sources, and the getter methods only read those dictionaries, so
 * the fill methods must run before any getter. If a fill method has not run, getters with a try
 * block return null and the others throw. The coordinate methods and GetDealingCardAnimationTime
 * keep no state and build a new collection on every call. Each fill method swallows its own
 * exceptions, so a failed load shows up later as null or missing entries.
 */
using CocosSharp;
using Xamarin.Forms;

using System;
using System.Collections.Generic;



using System.Threading.Tasks;

namespace Garmerel.UtilityClasses
{
	public static class AnimationCLS
	{
		/// <summary>
		/// Timing table stored by AnimationInitiliase from GetDealingCardAnimationTime. It is
		/// indexed first by group, then by pair, then by element 0 or 1.
		/// </summary>
		public static double[][][] DealingCATime;
		public static Dictionary<int, CCPoint> playerSeatCoordinate;
		public static Dictionary<int, CCPoint> playerChipCoordinate;
		public static Dictionary<int, CCPoint> playerSeatCoordinate9;
		public static Dictionary<int, CCPoint> playerChipCoordinate9;
		/// <summary>
		/// Filled by FillCard with keys 0 to 51, where key k holds the cached texture "card/c_k".
		/// For example, key 12 holds "card/c_12".
		/// </summary>
		public static Dictionary<int, CCTexture2D> objCard;
		/// <summary>
		/// Same 0 to 51 key range as objCard, but the textures come from the "card2/" folder.
		/// </summary>
		public static Dictionary<int, CCTexture2D> objCard2;
		/// <summary>
		/// Filled by FillCallout and read by GetTexttureCallout, which turns many spellings of an
		/// action into one of these keys.
		/// </summary>
		public static Dictionary<string, CCTexture2D> objCallout;
		public static Dictionary<string, CCTexture2D> objPlayerAvatar;
		/// <summary>
		/// Maps an emoji name to a two-item list. Index 0 is the .plist path and index 1 is the
		/// .png path, and GetEmojiSpriteSheet reads them in that order.
		/// </summary>
		public static Dictionary<string, List<string>> objEmojiSpriteSheet;
		/// <summary>
		/// Holds one CCSprite per name. GetOwnEmojiSpriteSheet hands out that same instance every
		/// time it is called, so all callers share it.
		/// </summary>
		public static Dictionary<string, CCSprite> objOwnEmojiSpriteSheet;
		/// <summary>
		/// Uses the same 19 names as objEmojiSpriteSheet. Each value is one shared sprite that
		/// GetEmojiSprite returns.
		/// </summary>
		public static Dictionary<string, CCSprite> objEmojiSprite;

        /// <summary>
        /// Maps a name to a button image path as a plain string, so callers can build their own
        /// sprites. Its 12 names are a subset of the 19 names in objEmojiSprite.
        /// </summary>
        public static Dictionary<string, string> objEmojiSpriteBtn;
        /// <summary>
        /// Uses the same 15 names and paths as objOwnEmojiSpriteSheet, but stores path strings
        /// instead of sprite objects.
        /// </summary>
        public static Dictionary<string, string> objOwnEmojiSpriteBtn;

        /// <summary>
        /// Set by AnimationInitiliase. It points at the same file as Icon_PopupHeader.
        /// </summary>
        public static ImageSource Icon_PopupBackground;
		public static ImageSource Icon_PopupHeader;
		public static ImageSource Icon_PopupFooter;
		public static ImageSource Icon_PopupPageClose;

	
		public static byte[] avatraMASK = null;

		/// <summary>
		/// Builds the dealing timing table first and then the four popup image sources. All of this
		/// sits in one try block with an empty catch. If an early step throws, the fields after it
		/// stay unassigned and the caller gets no error.
		/// </summary>
		public static void AnimationInitiliase()
		{
			try
			{
				DealingCATime = GetDealingCardAnimationTime();
				Icon_PopupBackground = ImageSource.FromFile("PopupHeaderBG.png");
				Icon_PopupHeader = ImageSource.FromFile("PopupHeaderBG.png");
				Icon_PopupFooter = ImageSource.FromFile("PopupFooterBG.png");
				Icon_PopupPageClose = ImageSource.FromFile("PopupClose1.png");
		}
			catch (Exception ex)
			{

			}
		}

		public static void LoadAvatar(string url){
		}

		/// <summary>
		/// Builds six lookup tables in order: callout textures, emoji sprite-sheet file pairs,
		/// own-emoji sprites, emoji button sprites, and then the two path-string maps. One try
		/// block with an empty catch covers all of them. If a texture lookup or sprite constructor
		/// throws, every table after that point stays unassigned, and nothing is logged.
		/// </summary>
		public static void FillCallout()
		{
			try
			{
				
				// Each value is read from CCTextureCache.SharedTextureCache by its asset key. The
				// dictionary keys here are the names that GetTexttureCallout looks up.
				objCallout = new Dictionary<string, CCTexture2D>()
						{
							 { "Allin", CCTextureCache.SharedTextureCache["actionTag_AllIn"] },
							 { "Bet", CCTextureCache.SharedTextureCache["actionTag_Bet_eng"] },
							 { "Call",CCTextureCache.SharedTextureCache["actionTag_Call_eng"] },
							 { "Check",CCTextureCache.SharedTextureCache["actionTag_Check_eng"]},
							 { "Fold",CCTextureCache.SharedTextureCache["actionTag_Fold_eng"]},
							 { "Pot",CCTextureCache.SharedTextureCache["actionTag_Pot"]},
							 { "Raise",CCTextureCache.SharedTextureCache["actionTag_Raise_eng"]},
							 { "Straddle",CCTextureCache.SharedTextureCache["actionTag_Straddle"]},
							 { "Delay",CCTextureCache.SharedTextureCache["actionTag_Delay_en"]}
						};

				// Each entry keeps the .plist path first and the .png path second, because
				// GetEmojiSpriteSheet passes index 0 and then index 1 to the CCSpriteSheet
				// constructor.
				objEmojiSpriteSheet = new Dictionary<string, List<string>>()
				{
					{"cock", new List<string>{"emoji/cock/cock.plist", "emoji/cock/cock.png"} },
					{"dog", new List<string>{"emoji/dog/dog.plist", "emoji/dog/dog.png"} },
					{"rose", new List<string>{"emoji/rose/rose.plist", "emoji/rose/rose.png"} },
					{"tomato", new List<string>{"emoji/tomato/tomato.plist", "emoji/tomato/tomato.png"} },
					{"balle", new List<string>{"emoji/balle/balle.plist", "emoji/balle/balle.png"} },
                    {"worried", new List<string>{"emoji/worried/worried.plist", "emoji/worried/worried.png"} },
                    {"dishum", new List<string>{"emoji/dishum/dishum.plist", "emoji/dishum/dishum.png"} },
                    {"happy", new List<string>{"emoji/happy/happy.plist", "emoji/happy/happy.png"} },
                    {"dollar", new List<string>{"emoji/dollar/dollar.plist", "emoji/dollar/dollar.png"} },
                    {"flower", new List<string>{"emoji/flower/flower.plist", "emoji/flower/flower.png"} },
                    {"ghost", new List<string>{"emoji/ghost/ghost.plist", "emoji/ghost/ghost.png"} },
                    {"dragon", new List<string>{"emoji/dragon/dragon.plist", "emoji/dragon/dragon.png"} },
                    {"kiss", new List<string>{"emoji/kiss/kiss.plist", "emoji/kiss/kiss.png"} },
                    {"coin", new List<string>{"emoji/coin/coin.plist", "emoji/coin/coin.png"} },
                    {"bomb", new List<string>{"emoji/bomb/bomb.plist", "emoji/bomb/bomb.png"} },
                    {"shit", new List<string>{"emoji/shit/shit.plist", "emoji/shit/shit.png"} },
                    {"water", new List<string>{"emoji/water/water.plist", "emoji/water/water.png"} },
                    {"knife", new List<string>{"emoji/knife/knife.plist", "emoji/knife/knife.png"} },
                    {"rose1", new List<string>{"emoji/rose1/rose1.plist", "emoji/rose1/rose1.png"} },

				};

				// Creates each sprite once at fill time. Because a new dictionary is built on
				// every call, calling FillCallout again replaces these instances with new ones.
				objOwnEmojiSpriteSheet = new Dictionary<string, CCSprite>()
				{
					{"angry", new CCSprite("ownemoji/angry.png") },
					{"arrgh", new CCSprite("ownemoji/arrgh.png") },
					{"cardsehh", new CCSprite("ownemoji/cardsehh.png") },
					{"cool", new CCSprite("ownemoji/cool.png") },
					{"cry", new CCSprite("ownemoji/cry.png") },
					{"ehh", new CCSprite("ownemoji/ehh.png") },
					{"love", new CCSprite("ownemoji/love.png") },
					{"oooh", new CCSprite("ownemoji/oooh.png") },
					{"pray", new CCSprite("ownemoji/pray.png") },
					{"rage", new CCSprite("ownemoji/rage.png") },
					{"sick", new CCSprite("ownemoji/sick.png") },
					{"smile", new CCSprite("ownemoji/smile.png") },
					{"tease", new CCSprite("ownemoji/tease.png") },
					{"wtf", new CCSprite("ownemoji/wtf.png") },
					{"yawn", new CCSprite("ownemoji/yawn.png") },

				};

				// Every button sprite gets the same settings: antialiasing on, non-premultiplied
				// blending and a 90 by 90 content size. A new emoji added here should use the same
				// settings so all buttons render alike.
				objEmojiSprite = new Dictionary<string, CCSprite>()
				{
					{"cock", new CCSprite("emoji/cock_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
					{"dog", new CCSprite("emoji/dog_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
					{"rose", new CCSprite("emoji/rose_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
					{"tomato", new CCSprite("emoji/tomato_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
					{"worried", new CCSprite("emoji/worried_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"dishum", new CCSprite("emoji/dishum_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"happy", new CCSprite("emoji/happy_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"balle", new CCSprite("emoji/balle_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"dollar", new CCSprite("emoji/dollar_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"ghost", new CCSprite("emoji/ghost_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"dragon", new CCSprite("emoji/dragon_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"kiss", new CCSprite("emoji/kiss_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"coin", new CCSprite("emoji/coin_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"bomb", new CCSprite("emoji/bomb_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"flower", new CCSprite("emoji/flower_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"shit", new CCSprite("emoji/shit_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"water", new CCSprite("emoji/water_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"knife", new CCSprite("emoji/knife_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },
                    {"rose1", new CCSprite("emoji/rose1_btn.png"){IsAntialiased = true, BlendFunc = CCBlendFunc.NonPremultiplied,ContentSize= new CCSize(90,90)} },

				};


                // Lists 12 of the 19 emoji names that have sprite sheets. A name left out here has
                // no entry in this path map, even though it still has a sprite sheet and a button
                // sprite.
                objEmojiSpriteBtn = new Dictionary<string, string>()
				{
					{"dog", "emoji/dog_btn.png" },
					{"knife", "emoji/knife_btn.png" },
					{"bomb", "emoji/bomb_btn.png" },
					{"cock" , "emoji/cock_btn.png"},
					{"tomato" , "emoji/tomato_btn.png"},
					{"water" , "emoji/water_btn.png"},
                    {"kiss" , "emoji/kiss_btn.png"},
                    {"rose1" , "emoji/rose1_btn.png"},
                    {"ghost" , "emoji/ghost_btn.png"},
                    {"dragon" , "emoji/dragon_btn.png"},
                    {"dishum" , "emoji/dishum_btn.png"},
                    {"coin" , "emoji/coin_btn.png"},
                };

                objOwnEmojiSpriteBtn = new Dictionary<string, string>()
                {
                    { "angry", "ownemoji/angry.png" },
                    { "arrgh", "ownemoji/arrgh.png" },
                    { "cardsehh", "ownemoji/cardsehh.png" },
                    { "cool", "ownemoji/cool.png" },
                    { "cry", "ownemoji/cry.png" },
                    { "ehh", "ownemoji/ehh.png" },
                    { "love", "ownemoji/love.png" },
                    { "oooh", "ownemoji/oooh.png" },
                    { "pray", "ownemoji/pray.png" },
                    { "rage", "ownemoji/rage.png" },
                    { "sick", "ownemoji/sick.png" },
                    { "smile", "ownemoji/smile.png" },
                    { "tease", "ownemoji/tease.png" },
                    { "wtf", "ownemoji/wtf.png" },
                    { "yawn", "ownemoji/yawn.png" }

                };
               
            }
			catch (Exception ex)
			{


			} 
		}

        /// <summary>
        /// Builds a new CCSpriteSheet on every call from the plist and png paths stored for the
        /// name. An unknown name, or a null table because FillCallout has not run, throws inside
        /// the try. The error is then logged with its stack trace and the method returns null, so
        /// callers must check for null.
        /// </summary>
        public static CCSpriteSheet GetEmojiSpriteSheet(string emoji)
		{
            try
            {
                return new CCSpriteSheet(AnimationCLS.objEmojiSpriteSheet[emoji][0], AnimationCLS.objEmojiSpriteSheet[emoji][1]);
            }
            catch(Exception ex)
            {
                ModCommon.TraceLog("Error GetEmojiSpriteSheet " + ex.Message + ex.StackTrace);
                return null;
            }
        }

		/// <summary>
		/// Has no try block. An unknown name throws KeyNotFoundException, and calling this before
		/// FillCallout throws NullReferenceException. Both reach the caller, unlike
		/// GetEmojiSpriteSheet, which returns null instead.
		/// </summary>
		public static CCSprite GetOwnEmojiSpriteSheet(string emoji)
		{
			return AnimationCLS.objOwnEmojiSpriteSheet[emoji];
		}
		/// <summary>
		/// Returns the shared sprite stored for the name. An unknown name, or a call made before
		/// FillCallout, throws to the caller.
		/// </summary>
		public static CCSprite GetEmojiSprite(string emoji)
		{
			return objEmojiSprite[emoji];
		}

		/// <summary>
		/// Turns an action name into one callout texture. The switch is case-sensitive, so only the
		/// listed spellings match. For example, "CALL" and "Call" both give the "Call" texture, but
		/// "call" falls to default and returns null. Errors from the lookup, such as a missing key
		/// or a table that was never filled, are logged and also return null.
		/// </summary>
		public static CCTexture2D GetTexttureCallout(string calloutType)
		{
			try
			{
				switch (calloutType)
				{
					case "Call":
					case "CALL":
						return AnimationCLS.objCallout["Call"];
					case "Raise":
					case "RAISE":
						return AnimationCLS.objCallout["Raise"];

					// Four spellings share the one all-in texture, including the two-word "All-In
					// Call", which is matched as a whole string.
					case "All-In":
					case "Allin":
					case "All-In Call":
					case "ALLIN":
						return AnimationCLS.objCallout["Allin"];
					case "Bet":
					case "BET":
						return AnimationCLS.objCallout["Bet"];
					case "Check":
					case "CHECK":
						return AnimationCLS.objCallout["Check"];
					case "Fold":
					case "FOLD":
						return AnimationCLS.objCallout["Fold"];
					// Both "Winner" and "WINNER" return the texture stored under the "Straddle"
					// key.
					case "Winner":
					case "WINNER":
						return AnimationCLS.objCallout["Straddle"];
					case "imag":
						return AnimationCLS.objCallout["imag"];					
					case "Delay":
					case "DELAY":
						return AnimationCLS.objCallout["Delay"];
					// Any action not listed here, such as "Pot", gets null rather than an
					// exception.
					default:
						return null;
				}
			}
			catch (Exception ex)
			{
				// Logs only the message, with no stack trace, unlike the other log calls in this
				// class.
				ModCommon.TraceLog("GameTable = " + ex.Message);
				return null;
			}
		}
		/// <summary>
		/// Fills both card texture tables with keys 0 to 51, read from the shared texture cache by
		/// the path "card/c_k" or "card2/c_k". One try block with an empty catch covers both
		/// tables. If any lookup throws, objCard2, and possibly objCard, is left unassigned, and
		/// nothing is logged.
		/// </summary>
		public static void FillCard()
		{
			try
			{
				objCard = new Dictionary<int, CCTexture2D>()
						{
							 { 0,CCTextureCache.SharedTextureCache["card/c_0"] },
							 { 1,CCTextureCache.SharedTextureCache["card/c_1"] },
							 { 2,CCTextureCache.SharedTextureCache["card/c_2"] },
							 { 3,CCTextureCache.SharedTextureCache["card/c_3"] },
							 { 4,CCTextureCache.SharedTextureCache["card/c_4"] },
							 { 5,CCTextureCache.SharedTextureCache["card/c_5"] },
							 { 6,CCTextureCache.SharedTextureCache["card/c_6"] },
							 { 7,CCTextureCache.SharedTextureCache["card/c_7"] },
							 { 8,CCTextureCache.SharedTextureCache["card/c_8"] },
							 { 9,CCTextureCache.SharedTextureCache["card/c_9"] },
							 { 10,CCTextureCache.SharedTextureCache["card/c_10"] },
							 { 11,CCTextureCache.SharedTextureCache["card/c_11"] },
							 { 12,CCTextureCache.SharedTextureCache["card/c_12"] },
							 { 13,CCTextureCache.SharedTextureCache["card/c_13"] },
							 { 14,CCTextureCache.SharedTextureCache["card/c_14"] },
							 { 15,CCTextureCache.SharedTextureCache["card/c_15"] },
							 { 16,CCTextureCache.SharedTextureCache["card/c_16"] },
							 { 17,CCTextureCache.SharedTextureCache["card/c_17"] },
							 { 18,CCTextureCache.SharedTextureCache["card/c_18"] },
							 { 19,CCTextureCache.SharedTextureCache["card/c_19"] },
							 { 20,CCTextureCache.SharedTextureCache["card/c_20"] },
							 { 21,CCTextureCache.SharedTextureCache["card/c_21"] },
							 { 22,CCTextureCache.SharedTextureCache["card/c_22"] },
							 { 23,CCTextureCache.SharedTextureCache["card/c_23"] },
							 { 24,CCTextureCache.SharedTextureCache["card/c_24"] },
							 { 25,CCTextureCache.SharedTextureCache["card/c_25"] },
							 { 26,CCTextureCache.SharedTextureCache["card/c_26"] },
							 { 27,CCTextureCache.SharedTextureCache["card/c_27"] },
							 { 28,CCTextureCache.SharedTextureCache["card/c_28"] },
							 { 29,CCTextureCache.SharedTextureCache["card/c_29"] },
							 { 30,CCTextureCache.SharedTextureCache["card/c_30"] },
							 { 31,CCTextureCache.SharedTextureCache["card/c_31"] },
							 { 32,CCTextureCache.SharedTextureCache["card/c_32"] },
							 { 33,CCTextureCache.SharedTextureCache["card/c_33"] },
							 { 34,CCTextureCache.SharedTextureCache["card/c_34"] },
							 { 35,CCTextureCache.SharedTextureCache["card/c_35"] },
							 { 36,CCTextureCache.SharedTextureCache["card/c_36"] },
							 { 37,CCTextureCache.SharedTextureCache["card/c_37"] },
							 { 38,CCTextureCache.SharedTextureCache["card/c_38"] },
							 { 39,CCTextureCache.SharedTextureCache["card/c_39"] },
							 { 40,CCTextureCache.SharedTextureCache["card/c_40"] },
							 { 41,CCTextureCache.SharedTextureCache["card/c_41"] },
							 { 42,CCTextureCache.SharedTextureCache["card/c_42"] },
							 { 43,CCTextureCache.SharedTextureCache["card/c_43"] },
							 { 44,CCTextureCache.SharedTextureCache["card/c_44"] },
							 { 45,CCTextureCache.SharedTextureCache["card/c_45"] },
							 { 46,CCTextureCache.SharedTextureCache["card/c_46"] },
							 { 47,CCTextureCache.SharedTextureCache["card/c_47"] },
							 { 48,CCTextureCache.SharedTextureCache["card/c_48"] },
							 { 49,CCTextureCache.SharedTextureCache["card/c_49"] },
							 { 50,CCTextureCache.SharedTextureCache["card/c_50"] },
							 { 51,CCTextureCache.SharedTextureCache["card/c_51"] },

						};
				// Uses the same keys as objCard. Because it is built second, a failure while
				// filling objCard also leaves objCard2 unassigned.
				objCard2 = new Dictionary<int, CCTexture2D>()
						{
							 { 0,CCTextureCache.SharedTextureCache["card2/c_0"] },
							 { 1,CCTextureCache.SharedTextureCache["card2/c_1"] },
							 { 2,CCTextureCache.SharedTextureCache["card2/c_2"] },
							 { 3,CCTextureCache.SharedTextureCache["card2/c_3"] },
							 { 4,CCTextureCache.SharedTextureCache["card2/c_4"] },
							 { 5,CCTextureCache.SharedTextureCache["card2/c_5"] },
							 { 6,CCTextureCache.SharedTextureCache["card2/c_6"] },
							 { 7,CCTextureCache.SharedTextureCache["card2/c_7"] },
							 { 8,CCTextureCache.SharedTextureCache["card2/c_8"] },
							 { 9,CCTextureCache.SharedTextureCache["card2/c_9"] },
							 { 10,CCTextureCache.SharedTextureCache["card2/c_10"] },
							 { 11,CCTextureCache.SharedTextureCache["card2/c_11"] },
							 { 12,CCTextureCache.SharedTextureCache["card2/c_12"] },
							 { 13,CCTextureCache.SharedTextureCache["card2/c_13"] },
							 { 14,CCTextureCache.SharedTextureCache["card2/c_14"] },
							 { 15,CCTextureCache.SharedTextureCache["card2/c_15"] },
							 { 16,CCTextureCache.SharedTextureCache["card2/c_16"] },
							 { 17,CCTextureCache.SharedTextureCache["card2/c_17"] },
							 { 18,CCTextureCache.SharedTextureCache["card2/c_18"] },
							 { 19,CCTextureCache.SharedTextureCache["card2/c_19"] },
							 { 20,CCTextureCache.SharedTextureCache["card2/c_20"] },
							 { 21,CCTextureCache.SharedTextureCache["card2/c_21"] },
							 { 22,CCTextureCache.SharedTextureCache["card2/c_22"] },
							 { 23,CCTextureCache.SharedTextureCache["card2/c_23"] },
							 { 24,CCTextureCache.SharedTextureCache["card2/c_24"] },
							 { 25,CCTextureCache.SharedTextureCache["card2/c_25"] },
							 { 26,CCTextureCache.SharedTextureCache["card2/c_26"] },
							 { 27,CCTextureCache.SharedTextureCache["card2/c_27"] },
							 { 28,CCTextureCache.SharedTextureCache["card2/c_28"] },
							 { 29,CCTextureCache.SharedTextureCache["card2/c_29"] },
							 { 30,CCTextureCache.SharedTextureCache["card2/c_30"] },
							 { 31,CCTextureCache.SharedTextureCache["card2/c_31"] },
							 { 32,CCTextureCache.SharedTextureCache["card2/c_32"] },
							 { 33,CCTextureCache.SharedTextureCache["card2/c_33"] },
							 { 34,CCTextureCache.SharedTextureCache["card2/c_34"] },
							 { 35,CCTextureCache.SharedTextureCache["card2/c_35"] },
							 { 36,CCTextureCache.SharedTextureCache["card2/c_36"] },
							 { 37,CCTextureCache.SharedTextureCache["card2/c_37"] },
							 { 38,CCTextureCache.SharedTextureCache["card2/c_38"] },
							 { 39,CCTextureCache.SharedTextureCache["card2/c_39"] },
							 { 40,CCTextureCache.SharedTextureCache["card2/c_40"] },
							 { 41,CCTextureCache.SharedTextureCache["card2/c_41"] },
							 { 42,CCTextureCache.SharedTextureCache["card2/c_42"] },
							 { 43,CCTextureCache.SharedTextureCache["card2/c_43"] },
							 { 44,CCTextureCache.SharedTextureCache["card2/c_44"] },
							 { 45,CCTextureCache.SharedTextureCache["card2/c_45"] },
							 { 46,CCTextureCache.SharedTextureCache["card2/c_46"] },
							 { 47,CCTextureCache.SharedTextureCache["card2/c_47"] },
							 { 48,CCTextureCache.SharedTextureCache["card2/c_48"] },
							 { 49,CCTextureCache.SharedTextureCache["card2/c_49"] },
							 { 50,CCTextureCache.SharedTextureCache["card2/c_50"] },
							 { 51,CCTextureCache.SharedTextureCache["card2/c_51"] },

						};
			}
			catch (Exception ex)
			{


			}
		}

		/// <summary>
		/// Returns a new 1-based seat-to-position map on every call. Only 8 and 9 have their own
		/// layouts. Any other count, such as 6 or 10, gets the else layout, which has eight seats
		/// with slightly different y values for seats 2, 4, 6 and 8. Seat 1 is at (285, 100) in all
		/// three layouts. A caller with more seats than the map holds will not find the extra keys.
		/// </summary>
		public static Dictionary<int, CCPoint> GetPlayerSeatCordinate(int seatCount)
		{
			if (seatCount == 8)
			{
				return new Dictionary<int, CCPoint>()
			  {
				 { 1, new CCPoint(285, 100) },
				 { 2, new CCPoint(5, 350) },
				 { 3, new CCPoint(5, 615) },
				 { 4, new CCPoint(5, 860) },
				 { 5, new CCPoint(285, 1050) },
				 { 6, new CCPoint(560, 860) },
				 { 7, new CCPoint(560, 615) },
				 { 8, new CCPoint(560, 350) },
			  };
			}
			else if (seatCount == 9)
			{
				// The 9-seat layout puts two seats at the top, seats 5 and 6 at y 1025, where the
				// 8-seat layout has a single seat 5.
				return new Dictionary<int, CCPoint>()
			  {
				  { 1, new CCPoint(285, 100) },
				  { 2, new CCPoint(15, 300) },
				  { 3, new CCPoint(5, 560) },
				  { 4, new CCPoint(10, 855) },
				  { 5, new CCPoint(145, 1025) },
				  { 6, new CCPoint(420, 1025) },
				  { 7, new CCPoint(560, 855) },
				  { 8, new CCPoint(560, 560) },
				  { 9, new CCPoint(555, 300) }
			  };
			}
			else
			{
				return new Dictionary<int, CCPoint>()
			  {
				  { 1, new CCPoint(285, 100) },
				  { 2, new CCPoint(5, 390) },
				  { 3, new CCPoint(5, 615) },
				  { 4, new CCPoint(5, 820) },
				  { 5, new CCPoint(285, 1050) },
				  { 6, new CCPoint(560, 820) },
				  { 7, new CCPoint(560, 615) },
				  { 8, new CCPoint(560, 390) },
			  };
			}
		}

		
		/// <summary>
		/// Chip positions use the same seat numbers and the same branch rule as
		/// GetPlayerSeatCordinate: 8 and 9 have their own maps and every other count gets an
		/// eight-entry map. Seat 1 is at (260, 315) in all three.
		/// </summary>
		public static Dictionary<int, CCPoint> GetPlayerChipCordinate(int seatCount)
		{
			if (seatCount == 8)
			{
				return new Dictionary<int, CCPoint>()
			  {
				  { 1, new CCPoint(260, 315) },
				  { 2, new CCPoint(120, 450) },
				  { 3, new CCPoint(120, 650) },
				  { 4, new CCPoint(120, 900) },
				  { 5, new CCPoint(260, 1000) },
				  { 6, new CCPoint(400, 900) },
				  { 7, new CCPoint(400, 650) },
				  { 8, new CCPoint(400, 450) }
			  };
			}
			else if (seatCount == 9)
			{
				return new Dictionary<int, CCPoint>()
			  {
				  { 1, new CCPoint(260, 315) },
				  { 2, new CCPoint(120, 400) },
				  { 3 ,new CCPoint(120, 635) },
				  { 4 ,new CCPoint(120, 870) },
				  { 5 ,new CCPoint(170, 980) },
				  { 6 ,new CCPoint(360, 980) },
				  { 7, new CCPoint(400, 870) },
				  { 8, new CCPoint(400, 635) },
				  { 9, new CCPoint(400, 400) }
			  };
			}
			else
			{
				return new Dictionary<int, CCPoint>()
			  {
				  { 1, new CCPoint(260, 315) },
				  { 2, new CCPoint(120, 490) },
				  { 3 ,new CCPoint(120, 650) },
				  { 4 ,new CCPoint(120, 890) },
				  { 5, new CCPoint(260, 1000) },
				  { 6, new CCPoint(400, 890) },
				  { 7, new CCPoint(400, 650) },
				  { 8, new CCPoint(400, 490) }
			  };
			}
		}

		/// <summary>
		/// Dealer-marker positions follow the same seat keys and the same 8, 9 and other branches
		/// as the seat and chip maps. Seat 1 is at (255, 240) in all three. Like the other
		/// coordinate methods, this one reads no static state and can be called before any fill
		/// method.
		/// </summary>
		public static Dictionary<int, CCPoint> GetPlayerDealerCordinate(int seatCount)
		{
			if (seatCount == 8)
			{
				return new Dictionary<int, CCPoint>()
			  {
				  { 1, new CCPoint(255, 240) },
				  { 2, new CCPoint(160, 325) },
				  { 3 ,new CCPoint(90, 520) },
				  { 4 ,new CCPoint(100, 815) },
				  { 5, new CCPoint(290, 1118) },
				  { 6, new CCPoint(580, 780) },
				  { 7, new CCPoint(580, 815) },
				  { 8, new CCPoint(593, 520) }
			  };
			}
			else if (seatCount == 9)
			{
				return new Dictionary<int, CCPoint>()
			  {
				  { 1, new CCPoint(255, 240) },
				  { 2 ,new CCPoint(160, 325) },
				  { 3, new CCPoint(90, 520) },
				  { 4 ,new CCPoint(100, 815) },
				  { 5, new CCPoint(290, 1118) },
				  { 6, new CCPoint(390, 1118) },
				  { 7 ,new CCPoint(580, 815) },
				  { 8, new CCPoint(593, 520) },
				  { 9 ,new CCPoint(520, 325) }
			  };
			}
			else
			{
				return new Dictionary<int, CCPoint>()
			  {
				  { 1, new CCPoint(255, 240) },
				  { 2, new CCPoint(140, 345) },
				  { 3, new CCPoint(90, 520) },
				  { 4 ,new CCPoint(100, 780) },
				  { 5, new CCPoint(245, 1110) },
				  { 6, new CCPoint(580, 780) },
				  { 7, new CCPoint(580, 780) },
				  { 8, new CCPoint(550, 345) }
			  };
			}
		}
		/// <summary>
		/// Plays one sound effect chosen by name, but only when SettingsImplementation.MUSIC is
		/// true. Every path returns null instead of a Task, and the effect is started right away
		/// with looping turned off by the false argument. Names with no case, such as "Straddle" or
		/// an emoji like "happy", play nothing. Errors are logged together with the sound name.
		/// </summary>
		public static Task PlaySoundEffect(string soundFile)
		{
			try
			{
				// The setting is checked before the switch, so turning it off silences every
				// effect at once, game actions and emoji alike.
				if (!SettingsImplementation.MUSIC)
				{
					return null;
				}
				// The switch is case-sensitive and accepts only title-case action names. For
				// example, "Call" plays sound/bet, but "CALL" plays nothing, even though
				// GetTexttureCallout accepts both spellings.
				switch (soundFile)
				{
					case "DealCard":
						CCAudioEngine.SharedEngine.PlayEffect("sound/dealingCard", false);
						break;
					case "Check":
						CCAudioEngine.SharedEngine.PlayEffect("sound/check", false);
						break;
					case "Bet":
					// Bet, Raise and Call share one sound file.
					case "Raise":
					case "Call":
						CCAudioEngine.SharedEngine.PlayEffect("sound/bet", false);
						break;
					case "Fold":
						CCAudioEngine.SharedEngine.PlayEffect("sound/fold", false);
						break;
					case "Pot":
						CCAudioEngine.SharedEngine.PlayEffect("sound/incomePot", false);
						break;
					case "Actionend":
						CCAudioEngine.SharedEngine.PlayEffect("sound/actionEnd", false);
						break;
					case "Actionstart":
						CCAudioEngine.SharedEngine.PlayEffect("sound/turnAction", false);
						break;
					case "Slider":
						CCAudioEngine.SharedEngine.PlayEffect("sound/slider", false);
						break;
					// The emoji cases use the same names as the emoji tables, but only 9 of them
					// have a sound. Some file names differ from the key: "rose1" plays sound/rose
					// and "cock" plays sound/rooster.
					case "bomb":
						CCAudioEngine.SharedEngine.PlayEffect("sound/bomb", false);
						break;
					case "water":
						CCAudioEngine.SharedEngine.PlayEffect("sound/water", false);
						break;
					case "tomato":
						CCAudioEngine.SharedEngine.PlayEffect("sound/tomato", false);
						break;
					case "dog":
						CCAudioEngine.SharedEngine.PlayEffect("sound/dog", false);
						break;
					case "knife":
						CCAudioEngine.SharedEngine.PlayEffect("sound/knife", false);
						break;
					case "rose1":
						CCAudioEngine.SharedEngine.PlayEffect("sound/rose", false);
						break;
					case "cock":
						CCAudioEngine.SharedEngine.PlayEffect("sound/rooster", false);
						break;
                    case "ghost":
                        CCAudioEngine.SharedEngine.PlayEffect("sound/ghost", false);
                        break;
                    case "kiss":
                        CCAudioEngine.SharedEngine.PlayEffect("sound/kiss", false);
                        break;
                    case "EndTurn":
						CCAudioEngine.SharedEngine.PlayEffect("sound/TurnEnd", false);
						break;
					

				}
			}
			catch(Exception ex)
			{
                ModCommon.TraceLog("Error PlaySoundEffect " + soundFile + ex.Message + ex.StackTrace);
			}
			return null;
			
		}



		/// <summary>
		/// Returns a new ten-group table on every call. The group at index k holds k + 1 pairs of
		/// values between 0 and 1, matching the 1p to 10p labels, so a table for n players is read
		/// as DealingCATime[n - 1]. For example, the 3-player group is DealingCATime[2], which
		/// holds three pairs, and its first pair is {0, 0.5}.
		/// </summary>
		public static double[][][] GetDealingCardAnimationTime()
		{
			return new double[][][]{
			  //1p
			  new double[][]{
				new double[]{0d, 1d }
			  },
			  //2p
			  new double[][]{
				new double[]{0 , 0.75 },
				new double[]{0.25 , 0.1 }
			  },
			  //3p
			  new double[][]{
				new double[]{0 , 0.5 },
				new double[]{0.16 , 0.66 },
				new double[]{0.5 , 1 }
			  },
			  //4p
			  new double[][]{
				new double[]{0 , 0.37 },
				new double[]{0.12 , 0.5 },
				new double[]{0.37 , 0.87 },
				new double[]{0.5 , 1 }
			  },
			  //5p
			  new double[][]{
				new double[]{0 , 0.30 },
				new double[]{0.1 , 0.40 },
				new double[]{0.30 , 0.6 },
				new double[]{0.4 , 0.7 },
				new double[]{0.6 , 1 }
			  },
			  //6p
			  new double[][]{
				new double[]{0 , 0.25 },
				new double[]{0.083 , 0.33 },
				new double[]{0.25 , 0.5 },
				new double[]{0.33 , 0.58 },
				new double[]{0.5 , 0.75 },
				new double[]{0.58 , 1 }
			  },
			  //7p
			  new double[][]{
				new double[]{0 , 0.21 },
				new double[]{0.071 , 0.28 },
				new double[]{0.21 , 0.42 },
				new double[]{0.28 , 0.5 },
				new double[]{0.42 , 0.64 },
				new double[]{0.49 , 0.71 },
				new double[]{0.64 , 1 }
			  },
			  //8p
			  new double[][]{
				new double[]{0 , 0.18 },
				new double[]{0.06 , 0.25 },
				new double[]{0.18 , 0.37 },
				new double[]{0.25 , 0.43 },
				new double[]{0.37 , 0.56 },
				new double[]{0.43 , 0.62 },
				new double[]{0.56 , 0.75 },
				new double[]{0.62 , 0.81 }
			  },
			  //9p
			  new double[][]{
				new double[]{0 , 0.16 },
				new double[]{0.05 , 0.22 },
				new double[]{0.16 , 0.33 },
				new double[]{0.22 , 0.38 },
				new double[]{0.33 , 0.5 },
				new double[]{0.38 , 0.55 },
				new double[]{0.5 , 0.66 },
				new double[]{0.55 , 0.72 },
				new double[]{0.66 , 1 }
			  },
			  //10p
			  new double[][]{
				new double[]{0 , 0.16 },
				new double[]{0.05 , 0.22 },
				new double[]{0.16 , 0.33 },
				new double[]{0.22 , 0.38 },
				new double[]{0.33 , 0.5 },
				new double[]{0.38 , 0.55 },
				new double[]{0.5 , 0.66 },
				new double[]{0.55 , 0.72 },
				new double[]{0.66 , 1 },
				new double[]{0.72 , 1 }
			  },
			};
		}
	}
}
