/*
 * Sets up the tournament info page's controls at runtime and defines how each row of an entries
 * list is drawn. __InitComponentRuntime loads the page's XAML and then looks up each named element
 * into the page's fields, so it must run before any code that touches those fields.
 * BindDataToListView hands data loading to the tvm object and logs any exception instead of
 * letting it escape. EntryCellTemplate builds one ViewCell per list row entirely in code: a frame
 * holding a grid with an avatar and two labels bound to the row's data. BlindCellTemplate, as
 * declared here, carries only the same two fields as EntryCellTemplate.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace Garmerel.Views.GlobalTournaments
{
	public partial class TournamentInfoPage : global::Xamarin.Forms.ContentPage
	{
		/// <summary>
		/// Loads the XAML first and then resolves every named element. The lookups can only find
		/// elements that the load has already registered under their x:Name, so the order of these
		/// two steps cannot be swapped.
		/// </summary>
		private void __InitComponentRuntime()
		{
			// Builds the page's element tree from the XAML tied to this type and registers the
			// named elements in the page's name scope, which the FindByName calls below then read.
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml (this, typeof (global::Garmerel.Views.GlobalTournaments.TournamentInfoPage));
            // Each FindByName call uses a string that must match an x:Name in the XAML exactly. If
            // an element is renamed there but not here, its field ends up holding no control.
            ImgClosePopup = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgClosePopup");
            lblGold = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "lblGold");
            ImgDetails = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgDetails");
            ImgDetails1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgDetails1");
            DetailsTxt = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "DetailsTxt");
            ImgEntries = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgEntries");
            ImgEntries1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgEntries1");
            Entrlbl = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Entrlbl");
            ImgBlinds = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBlinds");
            ImgBlinds1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "ImgBlinds1");
            BlindsTxt = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "BlindsTxt");
            // The three frames FrmDetailsTab, FrmEntryTab and FrmBlindTab, with their grids, are
            // fetched in the same way as the labels and images. The page's fields can reach them
            // only after this point.
            FrmDetailsTab = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Frame>(this, "FrmDetailsTab");
            DetailsGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "DetailsGrid");
            Block1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Block1");
            EventTxt = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "EventTxt");
            chip2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "chip2");
            Entries = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Entries");
            EntriesTxt = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "EntriesTxt");
            Block3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Block3");
            chip3 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "chip3");
            Buy_in = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Buy_in");
            chip = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "chip");
            Buy_inText = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Buy_inText");
            chip4 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "chip4");
            StartingCips = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "StartingCips");
            StartingCipsText = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "StartingCipsText");
            chip5 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "chip5");
            BlindsUp = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "BlindsUp");
            BlindsUpText = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "BlindsUpText");
            Block2 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Block2");
            Award = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Award");
            chip6 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "chip6");
            Entries1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Entries1");
            EntriesTxt1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "EntriesTxt1");
            chip7 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "chip7");
            number = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "number");
            chip1 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "chip1");
            goldNumber = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "goldNumber");
            FrmEntryTab = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Frame>(this, "FrmEntryTab");
            EntryGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "EntryGrid");
            Block5 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Block5");
            EntrollMent = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "EntrollMent");
            EntryList = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Frame>(this, "EntryList");
            // The two list views, EntryListView and BlindListView, are fetched here like every
            // other named element; nothing in this method assigns their templates or item sources.
            EntryListView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView>(this, "EntryListView");
            FrmBlindTab = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Frame>(this, "FrmBlindTab");
            BlindGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "BlindGrid");
            Block6 = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Image>(this, "Block6");
            BlindNme = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "BlindNme");
            Level = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "Level");
            SmlBlind = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "SmlBlind");
            BigBlind = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Label>(this, "BigBlind");
            BlindList = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Frame>(this, "BlindList");
            BlindListView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView>(this, "BlindListView");
		}

		/// <summary>
		/// Wraps a single call to tvm.BindDetailsData. Any exception it throws is caught, and only
		/// its message is logged, with a fixed prefix in front, so the caller never sees the
		/// failure and the page stays as it was.
		/// </summary>
		private async void BindDataToListView ()
		{
			try {
				tvm.BindDetailsData ();
			}
			catch (global::System.Exception ex) {
				// The log line is the prefix text joined with ex.Message; the stack trace is not
				// written, so the log shows only the message text.
				global::Garmerel.UtilityClasses.ModCommon.TraceLog ("Error Shop-BindDataToListView " + ex.Message);
			}
		}

		/// <summary>
		/// Holds the code that creates one list cell. LoadDataTemplate is called once for each
		/// cell, and each call returns a fresh ViewCell with its own set of controls.
		/// </summary>
		private sealed class EntryCellTemplate
		{
			internal object[] parentValues;
			internal global::Garmerel.Views.GlobalTournaments.TournamentInfoPage root;
			public EntryCellTemplate () { }
			/// <summary>
			/// Creates every object first, gives them one shared name scope, sets their properties
			/// and puts them inside each other, and sets the frame's content and the cell's view
			/// last. The result is a ViewCell whose view is a ClubListFrame containing a grid of
			/// five columns and three rows.
			/// </summary>
			internal object LoadDataTemplate ()
			{
				global::Xamarin.Forms.ColumnDefinition leftPadColumn = new global::Xamarin.Forms.ColumnDefinition ();
				global::Xamarin.Forms.ColumnDefinition avatarColumn = new global::Xamarin.Forms.ColumnDefinition ();
				global::Xamarin.Forms.ColumnDefinition nameColumn = new global::Xamarin.Forms.ColumnDefinition ();
				global::Xamarin.Forms.ColumnDefinition extraColumn = new global::Xamarin.Forms.ColumnDefinition ();
				global::Xamarin.Forms.ColumnDefinition rightPadColumn = new global::Xamarin.Forms.ColumnDefinition ();
				global::Xamarin.Forms.RowDefinition topRow = new global::Xamarin.Forms.RowDefinition ();
				global::Xamarin.Forms.RowDefinition contentRow = new global::Xamarin.Forms.RowDefinition ();
				global::Xamarin.Forms.RowDefinition separatorRow = new global::Xamarin.Forms.RowDefinition ();
				global::Xamarin.Forms.Image avatarBackground = new global::Xamarin.Forms.Image ();
				global::Garmerel.NativeControls.NativeProfileImage playerAvatar = new global::Garmerel.NativeControls.NativeProfileImage ();
				global::Xamarin.Forms.Label nickNameLabel = new global::Xamarin.Forms.Label ();
				global::Xamarin.Forms.Label rowNumLabel = new global::Xamarin.Forms.Label ();
				global::Xamarin.Forms.Grid cellGrid = new global::Xamarin.Forms.Grid ();
				global::Garmerel.NativeControls.ClubListFrame cellFrame = new global::Garmerel.NativeControls.ClubListFrame ();
				global::Xamarin.Forms.ViewCell viewCell = new global::Xamarin.Forms.ViewCell ();
				// A single NameScope is attached to the cell, the frame, the grid and the
				// children, so the names "BG_PlayerAvatar" and "PlayerAvatar" can be looked up
				// from any of them within this one cell. Each cell gets its own scope, so the same
				// names in different rows do not clash.
				global::Xamarin.Forms.Internals.NameScope nameScope = new global::Xamarin.Forms.Internals.NameScope ();
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (viewCell, nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (cellFrame, nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (cellGrid, nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (avatarBackground, nameScope);
				((global::Xamarin.Forms.Internals.INameScope) nameScope).RegisterName ("BG_PlayerAvatar", avatarBackground);
				// The StyleId is set to the registered name only when it has no value yet; a
				// StyleId that is already set stays as it is.
				if (avatarBackground.StyleId == null)
					avatarBackground.StyleId = "BG_PlayerAvatar";
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (playerAvatar, nameScope);
				((global::Xamarin.Forms.Internals.INameScope) nameScope).RegisterName ("PlayerAvatar", playerAvatar);
				if (playerAvatar.StyleId == null)
					playerAvatar.StyleId = "PlayerAvatar";
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (nickNameLabel, nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope (rowNumLabel, nameScope);
				cellFrame.SetValue (global::Xamarin.Forms.Frame.OutlineColorProperty, new global::Xamarin.Forms.Color (0.066666670143604279, 0.13333334028720856, 0.12549020349979401, 1.0));
				cellFrame.SetValue (global::Xamarin.Forms.Frame.CornerRadiusProperty, 0f);
				// Padding of zero lets the grid fill the frame right up to its edges. The margin
				// that follows uses the order left, top, right, bottom: 5 on each side and 8 at
				// the bottom, which leaves a gap between rows.
				cellFrame.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0.0));
				cellFrame.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (5.0, 0.0, 5.0, 8.0));
				cellFrame.BgTournyPlain = true;
				// With no spacing between columns or rows, the star widths and fixed heights below
				// set the cell's whole layout.
				cellGrid.SetValue (global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0.0);
				cellGrid.SetValue (global::Xamarin.Forms.Grid.RowSpacingProperty, 0.0);
				// The star widths 2, 15, 70, 10 and 3 add up to 100, so each value is a share of
				// the cell's width in percent. For example, on a 300-unit-wide row the avatar
				// column gets 45 units and the name column gets 210.
				leftPadColumn.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("2*"));
				cellGrid.ColumnDefinitions.Add (leftPadColumn);
				avatarColumn.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("15*"));
				cellGrid.ColumnDefinitions.Add (avatarColumn);
				nameColumn.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("70*"));
				cellGrid.ColumnDefinitions.Add (nameColumn);
				extraColumn.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("10*"));
				cellGrid.ColumnDefinitions.Add (extraColumn);
				rightPadColumn.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("3*"));
				cellGrid.ColumnDefinitions.Add (rightPadColumn);
				// The rows are 0, 60 and 1 units high. Every child is placed in row 1, so the
				// visible content sits in a band 60 units tall, with a 1-unit row under it.
				topRow.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("0"));
				cellGrid.RowDefinitions.Add (topRow);
				contentRow.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("60"));
				cellGrid.RowDefinitions.Add (contentRow);
				separatorRow.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("1"));
				cellGrid.RowDefinitions.Add (separatorRow);
				avatarBackground.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				avatarBackground.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
				// The image source string "AvatarBg" is turned into an ImageSource by the
				// converter. With CenterAndExpand set both ways, the image is centred inside the
				// avatar column's cell.
				avatarBackground.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("AvatarBg"));
				avatarBackground.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				avatarBackground.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				cellGrid.Children.Add (avatarBackground);
				playerAvatar.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				playerAvatar.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
				// The avatar shares row 1, column 1 with the background. Because it is added to
				// Children after the background, it is drawn on top of it.
				playerAvatar.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("Avatar_icon"));
				cellGrid.Children.Add (playerAvatar);
				nickNameLabel.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				nickNameLabel.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 2);
				// Shows the NickName property of the cell's BindingContext, which is the list item
				// for that row. The grid and its children take that context from the ViewCell.
				nickNameLabel.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("NickName"));
				nickNameLabel.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				nickNameLabel.SetValue (global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Start"));
				nickNameLabel.SetValue (global::Xamarin.Forms.Label.FontProperty, new global::Xamarin.Forms.FontTypeConverter ().ConvertFromInvariantString ("15"));
				// The nickname and the ID label share the same grid cell. The nickname is aligned
				// to the top with a top margin of 10, while the ID label is centred with a top
				// margin of 17, so the ID label sits lower and the two do not overlap.
				nickNameLabel.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (5.0, 10.0, 0.0, 0.0));
				cellGrid.Children.Add (nickNameLabel);
				rowNumLabel.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
				rowNumLabel.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 2);
				// Formats RowNum through "ID: {0}", so a row whose RowNum is 42 shows "ID: 42".
				rowNumLabel.SetBinding (global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding ("RowNum", stringFormat: "ID: {0}"));
				rowNumLabel.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color (0.67843137168884277, 0.68627452850341797, 0.68235296010971069, 1.0));
				rowNumLabel.SetValue (global::Xamarin.Forms.Label.FontSizeProperty, 10.0);
				rowNumLabel.SetValue (global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
				rowNumLabel.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (5.0, 17.0, 0.0, 0.0));
				cellGrid.Children.Add (rowNumLabel);
				// The grid becomes the frame's content only after all its children have been
				// added. The frame then becomes the cell's view, and that cell is what the method
				// returns.
				cellFrame.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, cellGrid);
				viewCell.View = cellFrame;
				return viewCell;
			}

		}

		private sealed partial class BlindCellTemplate
		{
			/// <summary>
			/// Holds the same two fields as EntryCellTemplate: an object array and a reference
			/// typed as the owning TournamentInfoPage.
			/// </summary>
			internal object[] parentValues;
			internal global::Garmerel.Views.GlobalTournaments.TournamentInfoPage root;
			public BlindCellTemplate () { }
		}
	}
}
