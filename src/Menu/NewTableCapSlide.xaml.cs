/*
 * A four-option picker view in which only one check indicator is visible at a time. Each tap
 * handler shows its own indicator by setting its opacity to 1, hides the other three, and then
 * raises that option's event. Any exception in a handler is written to the trace log rather than
 * passed on to the caller.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Garmerel.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewTableCapSlide : ContentView
    {
        public event EventHandler ListItemClicked;
        public event EventHandler ItemClicked_3BBS;
        public event EventHandler ItemClicked_2BBS;
        public event EventHandler ItemClicked_1BBS;
        public event EventHandler ItemClicked_HalfBB;

        public NewTableCapSlide()
        {
            InitializeComponent();
            // Binding expressions in the XAML are resolved against this view's own members.
            BindingContext = this;
            // The view requests a fixed size of 200 wide by 124 high.
            HeightRequest = 124;
            WidthRequest = 200;
         }

        void OnItemClick3BBS(object sender, EventArgs args)
        {
            try
            {
                Chk_3BBS.Opacity = 1;
                Chk_2BBS.Opacity = 0;
                Chk_1BBS.Opacity = 0;
                Chk_HalfBBS.Opacity = 0;
                // The indicators change before the event is raised. If no handler is attached, or
                // the handler throws, the catch logs the error, but the new selection stays shown.
                ItemClicked_3BBS(sender, args);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Menus-OnItemClick3BBS " + ex.Message);
            }
        }

        void OnItemClick2BBS(object sender, EventArgs args)
        {
            try
            {
                Chk_3BBS.Opacity = 0;
                Chk_2BBS.Opacity = 1;
                Chk_1BBS.Opacity = 0;
                Chk_HalfBBS.Opacity = 0;
                ItemClicked_2BBS(sender, args);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Menus-OnItemClick2BBS " + ex.Message);
            }
        }

        void OnItemClick1BBS(object sender, EventArgs args)
        {
            try
            {
                Chk_3BBS.Opacity = 0;
                Chk_2BBS.Opacity = 0;
                Chk_1BBS.Opacity = 1;
                Chk_HalfBBS.Opacity = 0;
                ItemClicked_1BBS(sender, args);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Menus-OnItemClick1BBS " + ex.Message);
            }
        }

        void OnItemClickHalfBBS(object sender, EventArgs args)
        {
            try
            {
                Chk_3BBS.Opacity = 0;
                Chk_2BBS.Opacity = 0;
                Chk_1BBS.Opacity = 0;
                Chk_HalfBBS.Opacity = 1;
                // This raises the event whose name ends in HalfBB, not HalfBBS.
                ItemClicked_HalfBB(sender, args);
            }
            catch (Exception ex)
            {
                Garmerel.UtilityClasses.ModCommon.TraceLog("Error Menus-OnItemClickHalfBBS " + ex.Message);
            }
        }
    }
}
