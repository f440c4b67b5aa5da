using CocosSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;
using System.Windows;
using SkiaSharp;
using Garmerel.Views.CocossharpGameTable.GUI.Menus;
using Garmerel.Controls;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
    }
}
