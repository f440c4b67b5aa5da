/*
 * Defines the callback signature carrying a sender, seat number and action text.
 */
using System;
using System.Linq.Expressions;
using CocosSharp;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class PokerPlayer : CCNode
    {
        public delegate void TriggeredHandler(object sender, int seatNum, string Action);
    }
}
