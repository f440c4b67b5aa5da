using CocosSharp;
using Garmerel.Views.CocossharpGameTable.GUIEXTNS;
using System.Windows;

namespace Garmerel.Views.CocossharpGameTable
{
    partial class GameTableLayer : CCLayer
    {
    }
}
