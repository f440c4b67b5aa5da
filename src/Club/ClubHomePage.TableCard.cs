/*
 * Builds, on each call, the visual tree for one list item: a two-by-two Grid holding a background
 * image that fills it, with three overlaid groups of labels, icons and rounded boxes on top. Each
 * group is shown or hidden by one boolean binding on the item's binding context (IsTable,
 * IsTourney or IsSNGTourney). All text and image content comes from bindings, so the returned Grid
 * shows no item data until the framework gives it a binding context. One binding, the start-time
 * label, needs a value converter, which FindResource looks up by key, first in the VisualElements
 * held in parentValues and then in the application's resources. Elements are placed by grid cell
 * and then moved with negative margins and a 0.4 scale, not by extra rows or columns.
 */
using Xamarin.Forms;

namespace Garmerel.Views.Club
{
	public partial class ClubHomePage : global::Xamarin.Forms.ContentPage
	{
		private sealed partial class ClubTableTemplateLoader
		{
			/// <summary>
			/// Candidate owners of resources, searched in array order by FindResource; it must be
			/// assigned before LoadDataTemplate runs if a converter defined on a page or view is to
			/// be found rather than one from the application.
			/// </summary>
			internal object[] parentValues;
			internal ClubHomePage root;
			/// <summary>
			/// Creates a new Grid with fresh child views on every call, so no view is shared
			/// between items, and returns it as object. Children are added strictly in order, and
			/// in a Grid later children draw above earlier ones, so the background image added
			/// first always sits beneath the overlay groups.
			/// </summary>
			internal object LoadDataTemplate ()
			{
				// Despite the variable name this is a Grid; every child below is positioned
				// through the Grid attached Row, Column and span properties.
				var relativeLayout = new Grid ();
				// Both rows are fixed at an absolute 60 units, so each item is 120 units tall
				// whatever the content, and any element pushed past those bounds by a margin is
				// placed outside its row.
				relativeLayout.RowDefinitions.Add (new RowDefinition {
					Height = (GridLength)new GridLengthTypeConverter ().ConvertFromInvariantString ("60")
				});
				relativeLayout.RowDefinitions.Add (new RowDefinition {
					Height = (GridLength)new GridLengthTypeConverter ().ConvertFromInvariantString ("60")
				});
				// Both columns are star-sized with equal weights, so each gets 25 / (25 + 25),
				// which is half of the available width. Changing one weight alone shifts the
				// split, for example 25* and 75* give one quarter and three quarters.
				relativeLayout.ColumnDefinitions.Add (new ColumnDefinition {
					Width = (GridLength)new GridLengthTypeConverter ().ConvertFromInvariantString ("25*")
				});
				relativeLayout.ColumnDefinitions.Add (new ColumnDefinition {
					Width = (GridLength)new GridLengthTypeConverter ().ConvertFromInvariantString ("25*")
				});
				// Background layer covering all four cells (row 0, span 2, column 0, span 2);
				// every later element is drawn above it.
				var image = new Image ();
				image.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
				image.SetValue (global::Xamarin.Forms.Grid.RowSpanProperty, 2);
				image.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				image.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				// The image source comes from the ImageUrl property of the binding context; if
				// that property is missing, the binding gives no value and the image stays empty,
				// which leaves the cell blank behind the overlays.
				image.SetBinding (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding ("ImageUrl"));
				relativeLayout.Children.Add (image);
				// The table group starts here; every element in it up to image3 binds IsVisible to
				// IsTable, and this first label shows TableName across the full width of row 0.
				var label = new Label ();
				label.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
				label.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				label.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				// CenterAndExpand centres the label horizontally inside the cell span instead of
				// stretching it, so long names stay centred around the middle of the two columns.
				label.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
				label.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				label.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("TableName"));
				label.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 13.0);
				// A top margin of 25 moves the name down from the top of the 60-unit row, which
				// leaves about 35 units above the row boundary for the text and for the label
				// below it.
				label.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 25, 0, 0));
				// This IsVisible binding and its siblings keep the three groups apart; if the
				// context sets more than one of the flags to true, both groups draw in the same
				// cells over each other, and if all are false only the background image shows.
				label.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTable"));
				relativeLayout.Children.Add (label);
				// Second row-0 line of the table group, aligned to the bottom of row 0 by
				// EndAndExpand so it sits under the name label.
				var label1 = new Label ();
				label1.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
				label1.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				label1.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				label1.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
				// Thickness runs left, top, right, bottom; a top of 3 with a bottom of -3 moves
				// the label down 3 units while keeping its slot height, so it overlaps the top of
				// row 1 slightly.
				label1.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 3, 0, -3));
				label1.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				// The format string is applied to the bound value, so a Blinds value of "10/20" is
				// shown as "Blinds:10/20", with no space after the colon.
				label1.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("Blinds", stringFormat: "Blinds:{0}"));
				label1.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 13.0);
				label1.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTable"));
				relativeLayout.Children.Add (label1);
				// Rounded bar drawn behind the row-1 icons and counts of the table group; because
				// it is added before them, the icons and labels added next draw on top of it.
				var boxView = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView ();
				boxView.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				boxView.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				boxView.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				boxView.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
				boxView.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
				// The same color, opacity 0.6 and corner radius are used for all three bars
				// (boxView, boxView1, boxView2), so a change here should be repeated in the other
				// two to keep the groups alike.
				boxView.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.17254902422428131, 0.40784314274787903, 0.27058824896812439, 1.0));
				boxView.SetValue (global::Xamarin.Forms.VisualElement.OpacityProperty, 0.6);
				// HeightRequest 20 gives the bar a thin strip at the top of row 1
				// (StartAndExpand), with a corner radius of 10 that is half this height, which
				// rounds the ends fully.
				boxView.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 20.0);
				boxView.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 100.0);
				// Horizontal margins of 30 inset the bar from both edges of the two-column span,
				// and the -3 / 3 vertical pair lifts it 3 units toward row 0.
				boxView.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (30, -3, 30, 3));
				boxView.SetValue (global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 10.0);
				boxView.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTable"));
				relativeLayout.Children.Add (boxView);
				// Player icon for the table group in the left column of row 1, paired with label2
				// to its right.
				var image1 = new Image ();
				image1.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				image1.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				// ImageSourceConverter turns a string that is not an absolute URI into a
				// file-based image source, so IconUser must exist as a bundled image on each
				// platform, not as a remote URL.
				image1.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IconUser"));
				image1.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				image1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				// Scale 0.4 shrinks only how the icon is drawn, around its centre; the layout slot
				// keeps the full image size, so an icon laid out 50 units wide draws 20 wide with
				// 15 units of empty slot on each side.
				image1.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.4);
				// Moves the icon right 2 and up 11; the equal and opposite top and bottom values
				// shift the slot without changing its height, which lines the scaled icon up with
				// the bar above it.
				image1.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (2, -11, -2, 11));
				image1.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTable"));
				relativeLayout.Children.Add (image1);
				// Player count for the table group, pushed to the right end of the left column by
				// EndAndExpand so it sits next to the centred player icon.
				var label2 = new Label ();
				label2.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				label2.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				// The right margin of 15 keeps the count away from the column boundary, where the
				// clock icon of the right column begins.
				label2.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
				label2.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				label2.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				// Shows ShowActivePlayers as given by the context, with no format string, so any
				// wording such as a separator or total must already be in that value.
				label2.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("ShowActivePlayers"));
				label2.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 10.0);
				label2.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 0, 15, 0));
				label2.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTable"));
				relativeLayout.Children.Add (label2);
				// Clock icon for the table group at the left edge of the right column, paired with
				// label3.
				var image2 = new Image ();
				image2.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				image2.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
				image2.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IconClock"));
				image2.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				image2.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				image2.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.4);
				// A left margin of -25 pulls the icon 25 units back toward the left column, and
				// the -11 / 11 vertical pair matches image1, so both icons sit on the same line.
				image2.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (-25, -11, 0, 11));
				image2.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTable"));
				relativeLayout.Children.Add (image2);
				// Time text for the table group in the right column, bound to TimeLeftShow without
				// a format string.
				var label3 = new Label ();
				label3.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				label3.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
				label3.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label3.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				label3.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				label3.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("TimeLeftShow"));
				label3.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 10.0);
				// A left margin of -30 lets the centred text extend 30 units back toward the
				// column boundary, keeping it close to the clock icon shifted by -25.
				label3.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (-30, 0, 0, 0));
				label3.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTable"));
				relativeLayout.Children.Add (label3);
				// Game image for the table group, centred across both columns of row 1, so it sits
				// between the player and clock pairs.
				var image3 = new Image ();
				image3.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				image3.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				image3.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				// The source comes from ShowGameType on the context, so the context decides which
				// picture appears; like the other icons it is scaled to 0.4.
				image3.SetBinding (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding ("ShowGameType"));
				image3.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				image3.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				image3.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, -5, 0, 5));
				image3.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.4);
				image3.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTable"));
				relativeLayout.Children.Add (image3);
				// The IsTourney group starts here; every element up to image6 and label8 binds
				// IsVisible to IsTourney, and this label shows TourName at the top of row 0.
				var label4 = new Label ();
				label4.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
				label4.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				label4.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				label4.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label4.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
				label4.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				label4.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("TourName"));
				label4.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 13.0);
				// A top margin of 13, smaller than the 25 used by the table and IsSNGTourney
				// names, raises the name to leave room for the buy-in line centred below it.
				label4.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 13, 0, 0));
				label4.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTourney"));
				relativeLayout.Children.Add (label4);
				// Buy-in line of the IsTourney group, centred vertically in row 0 instead of
				// aligned to the bottom as in the other two groups.
				var label5 = new Label ();
				label5.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
				label5.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				label5.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				label5.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label5.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				// The 10 / -10 vertical pair moves the centred line down 10 units toward the row
				// boundary without changing its slot height.
				label5.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 10, 0, -10));
				label5.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				// A TotalBuyIn value of 5 is shown as "Buy-in:5"; label10 uses the same format for
				// the IsSNGTourney group.
				label5.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("TotalBuyIn", stringFormat: "Buy-in:{0}"));
				label5.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 13.0);
				label5.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTourney"));
				relativeLayout.Children.Add (label5);
				// Bar of the IsTourney group; it is 2 units shorter than the other bars (18
				// against 20) and raised further.
				var boxView1 = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView ();
				boxView1.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				boxView1.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				boxView1.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				boxView1.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
				boxView1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
				boxView1.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.17254902422428131, 0.40784314274787903, 0.27058824896812439, 1.0));
				boxView1.SetValue (global::Xamarin.Forms.VisualElement.OpacityProperty, 0.6);
				boxView1.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 18.0);
				boxView1.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 100.0);
				// The -16 / 16 pair lifts the bar 16 units, against 3 in the other groups, so it
				// rides higher in row 1 and leaves the lower part of the row free for the
				// start-time label.
				boxView1.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (30, -16, 30, 16));
				boxView1.SetValue (global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 10.0);
				boxView1.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTourney"));
				relativeLayout.Children.Add (boxView1);
				// Player icon of the IsTourney group, same image and scale as image1 but placed to
				// match the raised bar.
				var image4 = new Image ();
				image4.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				image4.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				image4.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IconUser"));
				image4.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				image4.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				image4.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.4);
				// Moves the icon up 25 instead of 11, keeping it level with boxView1, which is
				// raised by 16 instead of 3.
				image4.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (2, -25, -2, 25));
				image4.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTourney"));
				relativeLayout.Children.Add (image4);
				// Registration count of the IsTourney group, bound to TotalReg without formatting
				// and placed next to image4.
				var label6 = new Label ();
				label6.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				label6.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				label6.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
				label6.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				label6.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				label6.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("TotalReg"));
				label6.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 10.0);
				// The top margin of -15 lifts the count to the raised bar line; the right margin
				// of 15 matches label2 so the horizontal placement stays the same across groups.
				label6.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, -15, 15, 0));
				label6.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTourney"));
				relativeLayout.Children.Add (label6);
				// Clock icon of the IsTourney group, raised by 25 like image4 so both icons stay
				// on one line.
				var image5 = new Image ();
				image5.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				image5.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
				image5.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IconClock"));
				image5.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				image5.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				image5.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.4);
				image5.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (-25, -25, 0, 25));
				image5.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTourney"));
				relativeLayout.Children.Add (image5);
				// Level length of the IsTourney group in the right column.
				var label7 = new Label ();
				label7.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				label7.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
				label7.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label7.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				label7.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				// The format adds a unit suffix, so a LevelTime of 15 is shown as "15 min";
				// label12 uses the same format for the IsSNGTourney group.
				label7.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("LevelTime", stringFormat: "{0} min"));
				label7.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 10.0);
				// The -30 left margin matches label3, and the -15 top margin matches label6 so
				// both counts share one line.
				label7.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (-30, -15, 0, 0));
				label7.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTourney"));
				relativeLayout.Children.Add (label7);
				// Game image of the IsTourney group, bound to GameName and centred across both
				// columns.
				var image6 = new Image ();
				image6.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				image6.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				image6.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				image6.SetBinding (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding ("GameName"));
				image6.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				image6.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				// The -16 / 16 pair raises the image by the same amount as boxView1, keeping it on
				// the bar line.
				image6.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, -16, 0, 16));
				image6.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.4);
				image6.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTourney"));
				relativeLayout.Children.Add (image6);
				// Start-time line of the IsTourney group, the only element that uses a value
				// converter.
				var label8 = new Label ();
				label8.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				label8.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				label8.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				label8.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label8.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label8.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				// FindResource runs once for each item built, and if no resource has this key, or
				// the one found is not an IValueConverter, the as cast gives null and the binding
				// formats the raw ShowStartDateTime value. When a converter is found, its output
				// is formatted afterwards, so a converted value of "18:00" is shown as "Start
				// time:18:00".
				label8.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("ShowStartDateTime",
					converter: FindResource ("LocalDateTimeConverter") as IValueConverter,
					stringFormat: "Start time:{0}"));
				// Font size 8, the smallest in the template, lets the start time fit in the row-1
				// space left below the raised bar and icons.
				label8.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 8.0);
				label8.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsTourney"));
				label8.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 2, 0, -2));
				relativeLayout.Children.Add (label8);
				// The IsSNGTourney group starts here; its offsets copy the table group (name
				// margin 25, icons moved up 11, bar raised 3), but its bindings copy the IsTourney
				// group.
				var label9 = new Label ();
				label9.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
				label9.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				label9.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				label9.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label9.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
				label9.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				label9.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("TourName"));
				label9.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 13.0);
				label9.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 25, 0, 0));
				// Shown only when IsSNGTourney is true; the same TourName binding is used by
				// label4 under IsTourney, so which label shows depends only on which flag the
				// context sets.
				label9.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsSNGTourney"));
				relativeLayout.Children.Add (label9);
				// Buy-in line of the IsSNGTourney group, aligned to the bottom of row 0 with the
				// same 3 / -3 shift as label1.
				var label10 = new Label ();
				label10.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
				label10.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				label10.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				label10.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label10.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
				label10.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 3, 0, -3));
				label10.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				label10.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("TotalBuyIn", stringFormat: "Buy-in:{0}"));
				label10.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 13.0);
				label10.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsSNGTourney"));
				relativeLayout.Children.Add (label10);
				// Bar of the IsSNGTourney group with the same size and 3-unit lift as boxView, not
				// the raised 18-unit bar of the IsTourney group.
				var boxView2 = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView ();
				boxView2.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				boxView2.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				boxView2.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				boxView2.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
				boxView2.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
				boxView2.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.17254902422428131, 0.40784314274787903, 0.27058824896812439, 1.0));
				boxView2.SetValue (global::Xamarin.Forms.VisualElement.OpacityProperty, 0.6);
				boxView2.SetValue (global::Xamarin.Forms.VisualElement.HeightRequestProperty, 20.0);
				boxView2.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 100.0);
				boxView2.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (30, -3, 30, 3));
				boxView2.SetValue (global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 10.0);
				boxView2.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsSNGTourney"));
				relativeLayout.Children.Add (boxView2);
				// Player icon of the IsSNGTourney group, shifted up 11 to line up with boxView2.
				var image7 = new Image ();
				image7.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				image7.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				image7.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IconUser"));
				image7.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				image7.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				image7.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.4);
				image7.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (2, -11, -2, 11));
				image7.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsSNGTourney"));
				relativeLayout.Children.Add (image7);
				// Registration count of the IsSNGTourney group, bound to TotalReg like label6 but
				// with no vertical offset.
				var label11 = new Label ();
				label11.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				label11.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				label11.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.EndAndExpand);
				label11.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				label11.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				label11.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("TotalReg"));
				label11.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 10.0);
				label11.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 0, 15, 0));
				label11.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsSNGTourney"));
				relativeLayout.Children.Add (label11);
				// Clock icon of the IsSNGTourney group, with the same -25 left and -11 top shift
				// as image2.
				var image8 = new Image ();
				image8.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				image8.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
				image8.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IconClock"));
				image8.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				image8.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				image8.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.4);
				image8.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (-25, -11, 0, 11));
				image8.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsSNGTourney"));
				relativeLayout.Children.Add (image8);
				// Level length of the IsSNGTourney group, shown as for example "15 min" through
				// the same format as label7.
				var label12 = new Label ();
				label12.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				label12.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
				label12.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				label12.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
				label12.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				label12.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("LevelTime", stringFormat: "{0} min"));
				label12.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 10.0);
				label12.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (-30, 0, 0, 0));
				label12.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsSNGTourney"));
				relativeLayout.Children.Add (label12);
				// Game image of the IsSNGTourney group; it binds GameName like image6 but uses the
				// smaller -5 / 5 lift of image3, and this group has no start-time line.
				var image9 = new Image ();
				image9.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				image9.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
				image9.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
				image9.SetBinding (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.Binding ("GameName"));
				image9.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				image9.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				image9.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, -5, 0, 5));
				image9.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.4);
				image9.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.Binding ("IsSNGTourney"));
				relativeLayout.Children.Add (image9);
				// The Grid is returned with no binding context; every binding above stays empty
				// until the framework assigns the item to it.
				return relativeLayout;
			}

			/// <summary>
			/// Returns the first resource stored under key, searching each VisualElement in
			/// parentValues in order and then the application's resources, or null when none has
			/// it.
			/// </summary>
			private object FindResource (string key)
			{
				// A null parentValues skips the local search, so only application-level resources
				// can match.
				if (parentValues != null) {
					foreach (var parent in parentValues) {
						// Entries that are null or not VisualElements fail the as cast and are
						// skipped without stopping the loop.
						var element = parent as global::Xamarin.Forms.VisualElement;
						object value;
						// The first element whose Resources contain the key wins, so an earlier
						// entry in parentValues hides a resource with the same key further along
						// or in the application.
						if (element != null && element.Resources != null && element.Resources.TryGetValue (key, out value))
							return value;
					}
				}
				// Application.Current can be null when no application instance exists, so it is
				// checked before its Resources are read.
				object appValue;
				if (global::Xamarin.Forms.Application.Current != null && global::Xamarin.Forms.Application.Current.Resources != null
					&& global::Xamarin.Forms.Application.Current.Resources.TryGetValue (key, out appValue))
					return appValue;
				// Callers receive null on a miss; LoadDataTemplate turns this into a binding
				// without a converter instead of failing.
				return null;
			}
		}
	}
}
