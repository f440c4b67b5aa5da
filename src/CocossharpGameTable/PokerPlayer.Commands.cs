/*
 * Applies one named table command to a single seat's player node, changing its card sprites,
 * details, seat state, callout and countdown bar. A command takes effect when SeatNumber equals
 * this node's SeatPosition or is 0, so a 0 reaches every seat that receives the call. The payload
 * is dynamic, and each command reads its own indexes from it. MySeatNo is shared across commands:
 * SETMYASEATNUMBER sets it and shifts cards right, CLEARMYSEATNUMBER shifts them back and resets
 * it, and PLAYERCARDSINGAME passes MySeatNo > 0 to ShowPlayerCard. Exceptions are traced and never
 * rethrown.
 */
using System;
using System.Threading.Tasks;
using CocosSharp;
using Plugin.SimpleAudioPlayer;
using Garmerel.UtilityClasses;
using Garmerel;
using Garmerel.Views;
using System.Runtime.CompilerServices;
using Newtonsoft.Json.Linq;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class PokerPlayer : CCNode
	{
		/// <summary>
		/// The awaited calls run in order, so each StartProgressBar(0, false) finishes before a new
		/// countdown starts or a callout plays.
		/// </summary>
		public async Task ProceesPlayerCommnad(string Command, dynamic objCommandDetails, int SeatNumber)
		{
			// This outer handler also catches failures from cases without their own try, such as a
			// bad index or a failed cast of Parent, so the caller never sees an exception.
			try
			{
				if (this.SeatPosition == SeatNumber || SeatNumber == 0)
				{
					switch (Command)
					{
						// Hides cards 1 and 2, their back cards and their win cards, and sets each
						// to a fixed Y position, then clears the hand-strength text.
						case "HIDECARDS":
							this.PlayerBackCard1.Opacity = 0;
							this.PlayerBackCard2.Opacity = 0;
							this.PlayerCard1.Opacity = 0;
							this.PlayerCard2.Opacity = 0;
							this.PlayerBackCard1.Visible = false;
							this.PlayerBackCard2.Visible = false;
							this.PlayerCard1.Visible = false;
							this.PlayerCard2.Visible = false;
							this.PlayerCard2.PositionY = 45;
							this.PlayerCard1.PositionY = 45;
							this.PlayerWinCard1.Visible = false;
							this.PlayerWinCard2.Visible = false;
							this.PlayerWinCard1.PositionY = 44;
							this.PlayerWinCard2.PositionY = 44;
							// Cards 3 and 4 and their back and win cards are only touched for
							// Omaha.
							if (this.IsOmaha)
							{
								this.PlayerCard3.Visible = false;
								this.PlayerCard4.Visible = false;
								this.PlayerCard3.Opacity = 0;
								this.PlayerCard4.Opacity = 0;
								this.PlayerCard3.PositionY = 45;
								this.PlayerCard4.PositionY = 45;
								this.PlayerBackCard3.Visible = false;
								this.PlayerBackCard4.Visible = false;
								this.PlayerBackCard3.PositionY = 71;
								this.PlayerBackCard4.PositionY = 71;
								this.PlayerBackCard3.Opacity = 0;
								this.PlayerBackCard4.Opacity = 0;
								this.PlayerWinCard3.Visible = false;
								this.PlayerWinCard4.Visible = false;
								this.PlayerWinCard3.PositionY = 44;
								this.PlayerWinCard4.PositionY = 44;
							}
							this.HandStrength = string.Empty;
							break;

						case "CLEARDETAILS":
							// An already hidden seat returns at once, so nothing else runs for it,
							// including the bar reset below.
							if (this.PlayerCurrentState == PlayerState.HIDE)
							{
								return;
							}
							// Element 0 equal to "1" leaves the seat shown as not available to
							// sit; anything else hides it.
							this.PlayerCurrentState = objCommandDetails[0] == "1" ? PlayerState.NOTAVIALABLETOSEAT : PlayerState.HIDE;
							this.PlayerName = string.Empty;
							this.PlayerCredit = 0;
							this.HandStrength = string.Empty;
							this.IsDealer = false;
							this.PlayerId = 0;
							this.SetDefaultCardPosition();
							// Stops any countdown running for the seat being cleared.
							await this.StartProgressBar(0, false);
							break;

						case "SETDETAILS":
							// Both payload layouts take state, name, dealer flag, credit and card
							// data from indexes 4 to 8. The player id comes from index 21 in
							// tourneys and 16 in cash games, and the VIP level from 12 and 11.
							// Only tourneys read the celebrity, re-entry and bounty fields.
							if (this.IsTourney)
							{
								try
								{
									// A true value at index 8 marks a seated player; false marks
									// the seat as open.
									this.PlayerCurrentState = (bool)(Convert.ToBoolean(objCommandDetails[8])) ? PlayerState.PLAYER : PlayerState.AVIALABLETOSEAT;
									this.PlayerName = objCommandDetails[4];
									this.PlayerCredit = Convert.ToDouble(objCommandDetails[6]);
									this.IsDealer = Convert.ToBoolean(objCommandDetails[5]);
									this.SetPlayerCard(objCommandDetails[7]);
									this.IsCelebrity = objCommandDetails[9];
									this.PlayerReEntryCount = objCommandDetails[10];
									this.PlayerVIPLevel = objCommandDetails[12];
									this.IsBountyPlayer = objCommandDetails[17];

									this.BountyDesc = objCommandDetails[18];
									this.BountyType = objCommandDetails[19];
									this.PlayerId = Convert.ToInt32(objCommandDetails[21]);
									// The profile image is requested only while no avatar is
									// loaded or set, so repeated SETDETAILS calls do not fetch it
									// again.
									if (this.playeravatar == null && !this.IsSetAvatar)
									{
										this.GetProfileImage(this.PlayerId);
									}
									// The bounty amount is read only when the flag is "Y";
									// otherwise the earlier amount stays.
									if (this.IsBountyPlayer == "Y")
										this.BountyAmount = Convert.ToDouble(objCommandDetails[20]);
									this.SetColorNote(this.PlayerId);
								}
								catch (Exception ex)
								{
									// Each element is followed by "/", so ["a","b"] is logged as
									// "a/b/". Fields assigned before the failing index keep their
									// new values.
									string CmdDetails = "";
									foreach (var value in objCommandDetails)
									{
										CmdDetails = CmdDetails + string.Concat(value, "/");
									}
									ModCommon.TraceLog(string.Format("Error PlayerControl TOURNEY SETDETAILS CmdDetails={0} Message={1} StackTrace={2}", CmdDetails, ex.Message.ToString(), ex.StackTrace));
								}
							}
							else
							{
								try
								{
									this.PlayerCurrentState = (bool)(Convert.ToBoolean(objCommandDetails[8])) ? PlayerState.PLAYER : PlayerState.AVIALABLETOSEAT;
									this.PlayerName = objCommandDetails[4];
									this.PlayerCredit = Convert.ToDouble(objCommandDetails[6]);
									this.IsDealer = Convert.ToBoolean(objCommandDetails[5]);
									this.PlayerId = Convert.ToInt32(objCommandDetails[16]);
									this.PlayerVIPLevel = objCommandDetails[11];
									this.SetPlayerCard(objCommandDetails[7]);
									if (this.playeravatar == null && !this.IsSetAvatar)
									{
										this.GetProfileImage(this.PlayerId);
									}
								}
								catch (Exception ex)
								{
									string CmdDetails = "";
									foreach (var value in objCommandDetails)
									{
										CmdDetails = CmdDetails + string.Concat(value, "/");
									}
									ModCommon.TraceLog(string.Format("Error PlayerControl CASH SETDETAILS CmdDetails={0} Message={1} StackTrace={2}", CmdDetails, ex.Message.ToString(), ex.StackTrace));
								}
							}
							break;

						case "PLAYERCREDIT":
							// Only index 1 is read for the credit.
							this.PlayerCredit = Convert.ToDouble(objCommandDetails[1]);
							break;

						case "CALLOUT":
							// The bar is stopped before the callout. The whole payload, not one
							// element, is turned into the callout text.
							await this.StartProgressBar(0, false);
							await this.AnimateCallout(Convert.ToString(objCommandDetails));
							// The extra-time animation is stopped only when it is visible.
							if (this.ExtraTime.Visible)
							{
								this.StopExtraTimeAnimation();
							}
							break;

						case "SETMYASEATNUMBER":
							// Index 2 holds the local user's seat; a value above 0 means they are
							// seated.
							this.MySeatNo = Convert.ToInt32(objCommandDetails[2]);
							if (this.MySeatNo > 0)
							{
								// The threshold stops a second shift: a card at X 20 moves to 125,
								// and a later SETMYASEATNUMBER sees 125 and skips. Omaha cards use
								// 105 as their threshold.
								if (this.PlayerCard1.PositionX < 60)
								{
									this.PlayerCard1.PositionX = this.PlayerCard1.PositionX + 105;
									this.PlayerCard2.PositionX = this.PlayerCard2.PositionX + 105;
									this.PlayerWinCard1.PositionX = this.PlayerWinCard1.PositionX + 105;
									this.PlayerWinCard2.PositionX = this.PlayerWinCard2.PositionX + 105;
								}
								if (this.IsOmaha && this.PlayerCard3.PositionX < 105)
								{
									this.PlayerCard3.PositionX = this.PlayerCard3.PositionX + 105;
									this.PlayerCard4.PositionX = this.PlayerCard4.PositionX + 105;
									this.PlayerWinCard3.PositionX = this.PlayerWinCard3.PositionX + 105;
									this.PlayerWinCard4.PositionX = this.PlayerWinCard4.PositionX + 105;
								}
								// Reversed by the +100 and +40 in CLEARMYSEATNUMBER.
								this.ExtraTime.PositionX = this.ExtraTime.PositionX - 100;
								this.ExtraTime.PositionY = this.ExtraTime.PositionY - 40;
							}
							break;

						case "PLAYERBACK":
							// The payload here is a bare boolean. True marks the player as back in
							// the game, false as sitting out.
							this.PlayerCurrentState = objCommandDetails ? PlayerState.PLAYER : PlayerState.SITBACK;
							break;

						case "MOVEPLAYERACTION":
							// Restarts the countdown, taking its value from index 14 in tourneys
							// and 15 in cash games.
							await this.StartProgressBar(0, false);
							await this.StartProgressBar(this.IsTourney ? Convert.ToInt64(objCommandDetails[14]) : Convert.ToInt64(objCommandDetails[15]), true);
							break;
						case "PLAYERACTION":
							await this.StartProgressBar(0, false);
							// Same restart, with the value at index 3.
							await this.StartProgressBar(Convert.ToInt64(objCommandDetails[3]), true);
							break;

						case "STOPPLAYERACTION":
							await this.StartProgressBar(0, false);
							break;
						case "CLEARMYSEATNUMBER":
							// Card offsets and the parent's menu are reset only when a seat was
							// held. Parent is cast to GameTableLayer; if it is another type, the
							// cast throws and the outer handler logs it.
							if (this.MySeatNo > 0)
							{
								((GameTableLayer)this.Parent).btnIamBack.Visible = false;
								((GameTableLayer)this.Parent).MenuControl.MenuItem1.ButtonText = "Stand Away";
								((GameTableLayer)this.Parent).MenuControl.MenuItem1.ID = "SITOUT";
								this.PlayerCurrentState = PlayerState.AVIALABLETOSEAT;
								this.PlayerCard1.PositionX = this.PlayerCard1.PositionX - 105;
								this.PlayerCard2.PositionX = this.PlayerCard2.PositionX - 105;
								this.PlayerWinCard1.PositionX = this.PlayerWinCard1.PositionX - 105;
								this.PlayerWinCard2.PositionX = this.PlayerWinCard2.PositionX - 105;
								if (this.IsOmaha)
								{
									this.PlayerCard3.PositionX = this.PlayerCard3.PositionX - 105;
									this.PlayerCard4.PositionX = this.PlayerCard4.PositionX - 105;
									this.PlayerWinCard3.PositionX = this.PlayerWinCard3.PositionX - 105;
									this.PlayerWinCard4.PositionX = this.PlayerWinCard4.PositionX - 105;
								}
								this.ExtraTime.PositionX = this.ExtraTime.PositionX + 100;
								this.ExtraTime.PositionY = this.ExtraTime.PositionY + 40;
							}
							// MySeatNo is set to -1 in every case, so later checks for MySeatNo >
							// 0 fail.
							this.MySeatNo = -1;
							break;

						case "ALLPLAYERCARDS":
							// Does nothing when index 2 contains "-2" or index 3 contains "-1".
							// Cards 1 and 2 get the same index 2 and 3 values and differ only by
							// card number; Omaha cards 3 and 4 use indexes 4 and 5.
							if (((string)objCommandDetails[2]).Contains("-2") || ((string)objCommandDetails[3]).Contains("-1"))
							{
								break;
							}
							this.ShowPlayerCard(1, Convert.ToInt32(objCommandDetails[2]), Convert.ToInt32(objCommandDetails[3]), true);
							this.ShowPlayerCard(2, Convert.ToInt32(objCommandDetails[2]), Convert.ToInt32(objCommandDetails[3]), true);
							if (this.IsOmaha)
							{
								this.ShowPlayerCard(3, Convert.ToInt32(objCommandDetails[4]), Convert.ToInt32(objCommandDetails[5]), true);
								this.ShowPlayerCard(4, Convert.ToInt32(objCommandDetails[4]), Convert.ToInt32(objCommandDetails[5]), true);
							}
							break;

						case "PLAYERCARDSINGAME":
							try
							{
								// A "-1" in index 0 leaves the cards as they are.
								if (!((string)objCommandDetails[0]).Contains("-1"))
								{
									this.ShowPlayerCard(1, Convert.ToInt32(objCommandDetails[0]), Convert.ToInt32(objCommandDetails[1]), this.MySeatNo > 0);
									this.ShowPlayerCard(2, Convert.ToInt32(objCommandDetails[0]), Convert.ToInt32(objCommandDetails[1]), this.MySeatNo > 0);
									if (this.IsOmaha)
									{
										this.ShowPlayerCard(3, Convert.ToInt32(objCommandDetails[2]), Convert.ToInt32(objCommandDetails[3]), this.MySeatNo > 0);
										this.ShowPlayerCard(4, Convert.ToInt32(objCommandDetails[2]), Convert.ToInt32(objCommandDetails[3]), this.MySeatNo > 0);
									}
								}
							}
							catch (Exception ex)
							{
								ModCommon.TraceLog("Error PokerPlayer ProceesPlayerCommnad " + Command + ex.Message.ToString() + ex.StackTrace);
							}
							break;

						case "CRDCOMBINATION":
							this.SetWinningCards(objCommandDetails);
							break;

						case "FEATUREDITEMCOUNT":
							// Index 2 gives the emoji count and index 3 the time-bank count.
							this.PlayerEmojiCount = Convert.ToInt32(objCommandDetails[2]);
							this.PlayerTimeBankCount = Convert.ToInt32(objCommandDetails[3]);
							break;

						case "ACTIVATETIMEBANK":
							// Stops the bar, shows a "Delay" callout, restarts the bar with the
							// value at index 1, then starts the extra-time animation.
							await this.StartProgressBar(0, false);
							await this.AnimateCallout("Delay");
							await this.StartProgressBar(Convert.ToInt64(objCommandDetails[1]), true);
							this.ExtraTimeAnimation();
							break;

						case "SITBACK":
							// An empty seat that is not hidden is marked not available to sit.
							if (string.IsNullOrWhiteSpace(this.PlayerName) && this.PlayerCurrentState != PlayerState.HIDE)
							{
								this.PlayerCurrentState = PlayerState.NOTAVIALABLETOSEAT;
							}
							break;

						case "STANDUP":
							// Undoes the SITBACK change, but only for an empty seat in that state.
							if (string.IsNullOrWhiteSpace(this.PlayerName) && this.PlayerCurrentState == PlayerState.NOTAVIALABLETOSEAT)
							{
								this.PlayerCurrentState = PlayerState.AVIALABLETOSEAT;
							}
							break;

						case "HH":
							this.HandStrength = objCommandDetails[1];
							break;

						case "EMOJI":
							// The second argument is true when index 4 names this node's seat.
							this.PlayEmoji(objCommandDetails[3], this.seatposition == Convert.ToInt32(objCommandDetails[4]));
							break;

						case "HIDECARDSFOLD":
							this.PlayerBackCard1.Opacity = 0;
							this.PlayerBackCard2.Opacity = 0;
							// A fold dims the face cards to opacity 200 while they stay as they
							// were, and hides the back cards.
							this.PlayerCard1.Opacity = 200;
							this.PlayerCard2.Opacity = 200;
							this.PlayerBackCard1.Visible = false;
							this.PlayerBackCard2.Visible = false;
							if (this.IsOmaha)
							{
								this.PlayerCard3.Opacity = 200;
								this.PlayerCard4.Opacity = 200;
								this.PlayerBackCard3.Visible = false;
								this.PlayerBackCard4.Visible = false;
								this.PlayerBackCard3.Opacity = 0;
								this.PlayerBackCard4.Opacity = 0;
							}
							this.HandStrength = string.Empty;
							await this.StartProgressBar(0, false);
							this.StopExtraTimeAnimation();
							break;
					}
				}
				else if (string.IsNullOrWhiteSpace(this.PlayerName) && Command == "SETMYASEATNUMBER" && this.PlayerCurrentState != PlayerState.HIDE)
				{
					// Another seat's SETMYASEATNUMBER makes this seat, if empty and not hidden,
					// not available to sit.
					this.PlayerCurrentState = PlayerState.NOTAVIALABLETOSEAT;
				}
			}
			catch (Exception ex)
			{
				// Everything not caught by an inner handler is only traced here.
				ModCommon.TraceLog("Error PokerPlayer ProceesPlayerCommnad " + ex.Message.ToString() + ex.StackTrace);
			}
		}
	}
}
