/*
 * Shows a player's action callout: picks a label from the action text, puts its texture on the
 * callout sprite, grows, holds and shrinks it, plays a sound, and adds a particle burst for wins.
 */
using CocosSharp;
using System;
using System.Threading.Tasks;
using Garmerel.UtilityClasses;
using Garmerel.ViewModels;


namespace Garmerel.Views.CocossharpGameTable
{
    partial class PokerPlayer : CCNode
    {
		public async Task AnimateCallout(string value)
		{
			try
			{
				// The check is case-sensitive, unlike the label checks below, so only an
				// upper-case "WINNER" adds the particle burst.
				if (value.Contains("WINNER"))
				{
					RunAction(new CCCallFunc(() =>
					{
						{
							CCParticleSystem recharge = new CCParticleExplosion(new CCPoint(65.0f, 60.0f))
							{
								TotalParticles = 250,
								StartSize = 0.6F,
								EndSize = 1.0f,
								EndSizeVar = 0.6f,
								PositionVar = new CCPoint(2.0f, 0.0f),
								Life = 2f,
								LifeVar = 0.1f,
								Gravity = new CCPoint(3.0f, 0.0f),
								AutoRemoveOnFinish = true,

							};
							AddChild(recharge, 0);
						}
					}));
				}

				var newValue = "";
				// Any text containing "all-in" or "raise" in any case maps to a fixed label, so
				// "Raise to 200" gets the "Raise" texture.
				if (value.ToLower().Contains("all-in"))
				{
					newValue = "All-In";
				}
				else if (value.ToLower().Contains("raise"))
				{
					newValue = "Raise";
				}
				else
				{
					newValue = value;
				}

				var tText = AnimationCLS.GetTexttureCallout(newValue);
				PlayerCallout.Texture = tText;
				PlayerCallout.BlendFunc = CCBlendFunc.NonPremultiplied;
				PlayerCallout.Visible = true;
				// Scales up over 0.5s, holds 2s, then shrinks to zero over 1s; the sequence is not
				// awaited, so the method returns while it runs.
				CCSequence sequence = new CCSequence(new CCScaleTo(0.5f, 1), new CCDelayTime(2.0f), new CCScaleTo(1.0f, 0f));
				PlayerCallout.RunActionAsync(sequence);
				// The sound gets the original text, not the reduced label.
				AnimationCLS.PlaySoundEffect(value);
			}
			catch (Exception e)
			{
				// Any failure, including a null value, is logged here and not rethrown.
				ModCommon.TraceLog("Error PokerPlayer AnimateCallout " + e.Message.ToString() + e.StackTrace);
			}
		}
	}
}
