/*
 * A small menu view with four options where only one can be selected at a time. Each click handler
 * shows only its own check mark by setting that mark's opacity to 1 and the other three to 0. It
 * then raises the matching ItemNClicked event so the hosting code can act on the choice.
 * Exceptions in a handler are logged with ModCommon.TraceLog rather than propagated.
 */
using System;
using Xamarin.Forms;
using Garmerel.UtilityClasses;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewTableRakeSlide : ContentView
    {
        public event EventHandler ListItemClicked;
        public event EventHandler Item5Clicked;
        public event EventHandler Item3Clicked;
        public event EventHandler Item2Clicked;
        public event EventHandler Item1Clicked;

        public NewTableRakeSlide()
        {
            InitializeComponent();

            // XAML bindings resolve against this control's own members.
            this.BindingContext = this;
            // Fixed size of 200 wide by 124 high.
            this.HeightRequest = 124;
            this.WidthRequest = 200;
            
        }

        void OnItem5Click(object sender, EventArgs args)
        {
            // Opacities change before the event is raised, so the new check mark stays shown even
            // if raising the event throws; that exception is then only logged.
            try
            {
                Chk_5.Opacity = 1;
                Chk_3.Opacity = 0;
                Chk_2.Opacity = 0;
                Chk_1.Opacity = 0;

                // Subscribers run synchronously here, so an exception thrown inside one lands in
                // the catch below.
                Item5Clicked(sender, args);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-OnItem5Click " + ex.Message.ToString());
            }
        }
        
        void OnItem3Click(object sender, EventArgs args)
        {
            try
            {
                Chk_5.Opacity = 0;
                Chk_3.Opacity = 1;
                Chk_2.Opacity = 0;
                Chk_1.Opacity = 0;

                Item3Clicked(sender, args);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-OnItem3Click " + ex.Message.ToString());
            }
        }
        
        void OnItem2Click(object sender, EventArgs args)
        {
            try
            {
                Chk_5.Opacity = 0;
                Chk_3.Opacity = 0;
                Chk_2.Opacity = 1;
                Chk_1.Opacity = 0;

                Item2Clicked(sender, args);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-OnItem2Click " + ex.Message.ToString());
            }
        }
       
        void OnItem1Click(object sender, EventArgs args)
        {
            try
            {
                Chk_5.Opacity = 0;
                Chk_3.Opacity = 0;
                Chk_2.Opacity = 0;
                Chk_1.Opacity = 1;

                // As in the other handlers, clicking the already-selected item again still raises
                // its event.
                Item1Clicked(sender, args);
            }
            catch (Exception ex)
            {
                ModCommon.TraceLog("Error Menus-OnItem1Click " + ex.Message.ToString());
            }
        }
    }
}
