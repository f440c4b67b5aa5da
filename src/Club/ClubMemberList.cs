/*
 * Builds the whole visual tree of a popup page that lists club members. The page has a header with
 * a close icon, two tab captions, a search entry with clear icon, a member count with a toggleable
 * menu, and two list views whose rows come from template objects. InitializeComponent first
 * creates the elements, places them in one shared name scope and copies the named ones into
 * fields. It then sets properties, dynamic styles, bindings and tap handlers, and finally nests
 * the layouts from the innermost grid outward until the page content is set. Several views share
 * grid cells, so the order in which children are added decides which one is drawn on top.
 */
using System.Reflection;

namespace Garmerel.Views.Club
{
	public partial class ClubMemberList : global::Rg.Plugins.Popup.Pages.PopupPage
	{
		/// <summary>
		/// Handles to the named image elements. Each stays null until InitializeComponent assigns
		/// it from the matching local, so code that reads them must run after that call.
		/// ImgMemberTabBG, ImgNewMemberTabBG and ImgArrowUp start at opacity 0, ImgArrowDown at
		/// opacity 1, and ImgNewMemReq starts hidden.
		/// </summary>
		private global::Xamarin.Forms.Image ImgHeaderBG, ImgClosePopup, ImgMemberTabBG, ImgNewMemberTabBG, ImgNewMemReq, ImgSerachMember, ImgArrowDown, ImgArrowUp;
		/// <summary>
		/// The two tab captions carry tap handlers for switching tabs. lblClubMemberCount shows the
		/// bound count through the "Member : {0}" format. lblClubListDetails is one of four views
		/// whose tap goes to OnMemberMenuTap.
		/// </summary>
		private global::Xamarin.Forms.Label lblMemberTab, lblNewMemberTab, lblClubMemberCount, lblClubListDetails;
		/// <summary>
		/// FrmEmpty starts hidden. FrmMemberList holds the search, count and list grid, and
		/// FrmMemList wraps ListMemberTab. FrmNewMemberList wraps ListNewMemberTab and occupies the
		/// same grid cell as FrmMemberList, but is added after it.
		/// </summary>
		private global::Xamarin.Forms.Frame FrmEmpty, FrmMemberList, FrmMemList, FrmNewMemberList;
		/// <summary>
		/// Custom entry whose Text is bound to SearchPlayerName. Entry.Text bindings default to
		/// two-way in Xamarin.Forms, so typing writes back to that property on the binding context.
		/// </summary>
		private global::Garmerel.NativeControls.NativeEntry SearchUserName;
		/// <summary>
		/// Both lists are created with ListViewCachingStrategy.RecycleElement. Their cells are
		/// reused while scrolling, so anything a row shows must come from its binding context
		/// rather than from state kept in the cell.
		/// </summary>
		private global::Xamarin.Forms.ListView ListMemberTab, ListNewMemberTab;
		/// <summary>
		/// Container for the activity indicator. It sits in the list cell and starts hidden through
		/// IsVisible False.
		/// </summary>
		private global::Xamarin.Forms.AbsoluteLayout PageLoderParent;
		/// <summary>
		/// Activity indicator placed inside PageLoderParent. Its own visibility is left at the
		/// default, so showing or hiding the parent controls whether it appears.
		/// </summary>
		private global::Xamarin.Forms.ActivityIndicator PageLoder;
		/// <summary>
		/// Menu view placed over the member list area. Its RakeItemClicked, WinningItemClicked and
		/// HandItemClicked events are wired to the page's handlers before the view is added to its
		/// grid.
		/// </summary>
		private global::Garmerel.Views.Menu.ClubMemberDetailsMenuView MemberMenu;

		/// <summary>
		/// Every field above is null until this method runs. It must run once before the page is
		/// shown or any named element is touched, and running it twice would register the same
		/// names again in a fresh scope and rebuild the tree.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute ("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		private void InitializeComponent ()
		{
		// The three converter instances are created once here and later stored in the page's
		// ResourceDictionary under string keys. Bindings or row templates that refer to those keys
		// share one instance of each.
		global::Garmerel.UtilityClasses.MemberMenuToBoolConverter __mCNF = new global::Garmerel.UtilityClasses.MemberMenuToBoolConverter ();
		global::Garmerel.UtilityClasses.ProfileImageFromURL __mCNF1 = new global::Garmerel.UtilityClasses.ProfileImageFromURL ();
		global::Garmerel.UtilityClasses.GameDetailsDoubleToStringConverter __mCNF2 = new global::Garmerel.UtilityClasses.GameDetailsDoubleToStringConverter ();
		// Local resource dictionary for the page. It holds only the three converters; the style
		// keys used below are not in it, so dynamic resource lookups for them continue up the
		// element tree.
		global::Xamarin.Forms.ResourceDictionary __mCNF3 = new global::Xamarin.Forms.ResourceDictionary ();
		// Popup open/close animation, configured further down and assigned through
		// PopupPage.AnimationProperty.
		global::Rg.Plugins.Popup.Animations.ScaleAnimation __mCNF8 = new global::Rg.Plugins.Popup.Animations.ScaleAnimation ();
		// Two constraint expressions. They size the outermost grid inside the RelativeLayout as
		// factor times the parent's height or width, plus a constant.
		global::Xamarin.Forms.ConstraintExpression __mCNF9 = new global::Xamarin.Forms.ConstraintExpression ();
		global::Xamarin.Forms.ConstraintExpression __mCNF11 = new global::Xamarin.Forms.ConstraintExpression ();
		// Tap recognizer for the outermost grid. Another one with the same handler is created for
		// the inner grid at the next recognizer below.
		global::Xamarin.Forms.TapGestureRecognizer __mCNF13 = new global::Xamarin.Forms.TapGestureRecognizer ();
		// Three columns of the outermost grid; their star widths centre the popup card
		// horizontally.
		global::Xamarin.Forms.ColumnDefinition __mCNF16 = new global::Xamarin.Forms.ColumnDefinition ();
		global::Xamarin.Forms.ColumnDefinition __mCNF18 = new global::Xamarin.Forms.ColumnDefinition ();
		global::Xamarin.Forms.ColumnDefinition __mCNF19 = new global::Xamarin.Forms.ColumnDefinition ();
		// Three rows of the outermost grid; the middle one holds the popup card.
		global::Xamarin.Forms.RowDefinition __mCNF20 = new global::Xamarin.Forms.RowDefinition ();
		global::Xamarin.Forms.RowDefinition __mCNF21 = new global::Xamarin.Forms.RowDefinition ();
		global::Xamarin.Forms.RowDefinition __mCNF22 = new global::Xamarin.Forms.RowDefinition ();
		// Extension that resolves the CommonPopupStyle key for the rounded background box behind
		// the card.
		global::Xamarin.Forms.Xaml.DynamicResourceExtension __mCNF25 = new global::Xamarin.Forms.Xaml.DynamicResourceExtension ();
		// Rounded box drawn beneath the card frame in the same cell. It gives the card its styled
		// background and a 3-unit corner radius.
		global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView __mCNF27 = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView ();
		global::Xamarin.Forms.TapGestureRecognizer __mCNF29 = new global::Xamarin.Forms.TapGestureRecognizer ();
		// Four rows of the inner grid: a fixed header row, then tab, content and bottom-gap rows
		// sized by star weights.
		global::Xamarin.Forms.RowDefinition __mCNF30 = new global::Xamarin.Forms.RowDefinition ();
		global::Xamarin.Forms.RowDefinition __mCNF31 = new global::Xamarin.Forms.RowDefinition ();
		global::Xamarin.Forms.RowDefinition __mCNF32 = new global::Xamarin.Forms.RowDefinition ();
		global::Xamarin.Forms.RowDefinition __mCNF33 = new global::Xamarin.Forms.RowDefinition ();
		// Four columns of the inner grid: two thin edge columns around two equal middle columns,
		// one per tab.
		global::Xamarin.Forms.ColumnDefinition __mCNF34 = new global::Xamarin.Forms.ColumnDefinition ();
		global::Xamarin.Forms.ColumnDefinition __mCNF35 = new global::Xamarin.Forms.ColumnDefinition ();
		global::Xamarin.Forms.ColumnDefinition __mCNF36 = new global::Xamarin.Forms.ColumnDefinition ();
		global::Xamarin.Forms.ColumnDefinition __mCNF37 = new global::Xamarin.Forms.ColumnDefinition ();
		// Header background image, title label, close recognizer and close image, which together
		// make up the header row.
		global::Xamarin.Forms.Image __mCNF38 = new global::Xamarin.Forms.Image ();
			global::Xamarin.Forms.Label __mCNF39 = new global::Xamarin.Forms.Label ();
			global::Xamarin.Forms.TapGestureRecognizer __mCNF40 = new global::Xamarin.Forms.TapGestureRecognizer ();
			global::Xamarin.Forms.Image __mCNF41 = new global::Xamarin.Forms.Image ();
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __mCNF42 = new global::Xamarin.Forms.Xaml.DynamicResourceExtension ();
		// Two rounded boxes stacked in the tab row. The outer one uses CommonMenuBG; the inner one
		// uses CommonSubMenuBG and is inset by a 5-unit margin.
		global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView __mCNF43 = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView ();
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __mCNF44 = new global::Xamarin.Forms.Xaml.DynamicResourceExtension ();
		global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView __mCNF45 = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView ();
		// Tab highlight images for the two tabs, followed by the new-request badge, which shares
		// the New Member tab cell.
		global::Xamarin.Forms.Image __mCNF46 = new global::Xamarin.Forms.Image ();
		global::Xamarin.Forms.Image __mCNF47 = new global::Xamarin.Forms.Image ();
		global::Xamarin.Forms.Image __mCNF48 = new global::Xamarin.Forms.Image ();
		global::Xamarin.Forms.TapGestureRecognizer __mCNF49 = new global::Xamarin.Forms.TapGestureRecognizer ();
		// Tab caption labels, each with its own tap recognizer created just before it.
		global::Xamarin.Forms.Label __mCNF50 = new global::Xamarin.Forms.Label ();
		global::Xamarin.Forms.TapGestureRecognizer __mCNF51 = new global::Xamarin.Forms.TapGestureRecognizer ();
		global::Xamarin.Forms.Label __mCNF52 = new global::Xamarin.Forms.Label ();
		// Two fixed rows, 30 and 20 units, of the grid inside FrmEmpty. The message label goes in
		// the second row, leaving the first as a top gap.
		global::Xamarin.Forms.RowDefinition __mCNF53 = new global::Xamarin.Forms.RowDefinition ();
		global::Xamarin.Forms.RowDefinition __mCNF54 = new global::Xamarin.Forms.RowDefinition ();
		global::Xamarin.Forms.Label __mCNF55 = new global::Xamarin.Forms.Label ();
		// Grid and frame that form the empty-state panel. The panel is hidden when built.
		global::Xamarin.Forms.Grid __mCNF56 = new global::Xamarin.Forms.Grid ();
		global::Xamarin.Forms.Frame __mCNF57 = new global::Xamarin.Forms.Frame ();
		// Column and row definitions for the grid inside FrmMemberList, which lays out search,
		// count and list.
		global::Xamarin.Forms.ColumnDefinition __mCNF58 = new global::Xamarin.Forms.ColumnDefinition ();
		global::Xamarin.Forms.ColumnDefinition __mCNF59 = new global::Xamarin.Forms.ColumnDefinition ();
		global::Xamarin.Forms.ColumnDefinition __mCNF60 = new global::Xamarin.Forms.ColumnDefinition ();
		global::Xamarin.Forms.ColumnDefinition __mCNF61 = new global::Xamarin.Forms.ColumnDefinition ();
		global::Xamarin.Forms.RowDefinition __mCNF62 = new global::Xamarin.Forms.RowDefinition ();
		global::Xamarin.Forms.RowDefinition __mCNF63 = new global::Xamarin.Forms.RowDefinition ();
		global::Xamarin.Forms.RowDefinition __mCNF64 = new global::Xamarin.Forms.RowDefinition ();
		// Binding for the search entry text. A dynamic resource for its style follows, then the
		// entry itself and the search icon.
		global::Xamarin.Forms.Xaml.BindingExtension __mCNF65 = new global::Xamarin.Forms.Xaml.BindingExtension ();
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __mCNF66 = new global::Xamarin.Forms.Xaml.DynamicResourceExtension ();
		global::Garmerel.NativeControls.NativeEntry __mCNF67 = new global::Garmerel.NativeControls.NativeEntry ();
		global::Xamarin.Forms.Image __mCNF68 = new global::Xamarin.Forms.Image ();
			// Binding and recognizer for the clear icon, then the icon, then the count label's
			// binding.
			global::Xamarin.Forms.Xaml.BindingExtension __mCNF69 = new global::Xamarin.Forms.Xaml.BindingExtension ();
			global::Xamarin.Forms.TapGestureRecognizer __mCNF70 = new global::Xamarin.Forms.TapGestureRecognizer ();
			global::Xamarin.Forms.Image __mCNF71 = new global::Xamarin.Forms.Image ();
			global::Xamarin.Forms.Xaml.BindingExtension __mCNF72 = new global::Xamarin.Forms.Xaml.BindingExtension ();
		// Count label, a style resource, and the details label with its menu-tap recognizer.
		global::Xamarin.Forms.Label __mCNF73 = new global::Xamarin.Forms.Label ();
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __mCNF74 = new global::Xamarin.Forms.Xaml.DynamicResourceExtension ();
			global::Xamarin.Forms.TapGestureRecognizer __mCNF75 = new global::Xamarin.Forms.TapGestureRecognizer ();
		global::Xamarin.Forms.Label __mCNF76 = new global::Xamarin.Forms.Label ();
		global::Xamarin.Forms.TapGestureRecognizer __mCNF77 = new global::Xamarin.Forms.TapGestureRecognizer ();
		// Up/down arrow images with their recognizers. They are followed by the transparent tap
		// box and the list background box with its style extension.
		global::Xamarin.Forms.Image __mCNF78 = new global::Xamarin.Forms.Image ();
		global::Xamarin.Forms.TapGestureRecognizer __mCNF79 = new global::Xamarin.Forms.TapGestureRecognizer ();
		global::Xamarin.Forms.Image __mCNF80 = new global::Xamarin.Forms.Image ();
		global::Xamarin.Forms.TapGestureRecognizer __mCNF81 = new global::Xamarin.Forms.TapGestureRecognizer ();
		global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView __mCNF82 = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView ();
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __mCNF83 = new global::Xamarin.Forms.Xaml.DynamicResourceExtension ();
		global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView __mCNF84 = new global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView ();
		// Template and list for current members. The RecycleElement strategy is passed to the
		// constructor because it cannot be changed after the ListView exists.
		global::Xamarin.Forms.DataTemplate __mCNF85 = new global::Xamarin.Forms.DataTemplate ();
		global::Xamarin.Forms.ListView __mCNF86 = new global::Xamarin.Forms.ListView (global::Xamarin.Forms.ListViewCachingStrategy.RecycleElement);
		// Frame around the member list, the loader and its container, and the member menu view.
		global::Xamarin.Forms.Frame __mCNF90 = new global::Xamarin.Forms.Frame ();
		global::Xamarin.Forms.ActivityIndicator __mCNF91 = new global::Xamarin.Forms.ActivityIndicator ();
		global::Xamarin.Forms.AbsoluteLayout __mCNF92 = new global::Xamarin.Forms.AbsoluteLayout ();
		global::Garmerel.Views.Menu.ClubMemberDetailsMenuView __mCNF93 = new global::Garmerel.Views.Menu.ClubMemberDetailsMenuView ();
		// Grid and frame that hold search, count, menu and member list.
		global::Xamarin.Forms.Grid __mCNF96 = new global::Xamarin.Forms.Grid ();
		global::Xamarin.Forms.Frame __mCNF97 = new global::Xamarin.Forms.Frame ();
		// Template and list for pending member requests.
		global::Xamarin.Forms.DataTemplate __mCNF98 = new global::Xamarin.Forms.DataTemplate ();
			global::Xamarin.Forms.ListView __mCNF99 = new global::Xamarin.Forms.ListView (global::Xamarin.Forms.ListViewCachingStrategy.RecycleElement);
		// Frame around the request list. It is followed by the inner grid, the card frame, the
		// outermost grid, the RelativeLayout and the ScrollView, which form the chain from card to
		// page content.
		global::Xamarin.Forms.Frame __mCNF103 = new global::Xamarin.Forms.Frame ();
		global::Xamarin.Forms.Grid __mCNF104 = new global::Xamarin.Forms.Grid ();
		global::Xamarin.Forms.Frame __mCNF105 = new global::Xamarin.Forms.Frame ();
		global::Xamarin.Forms.Grid __mCNF106 = new global::Xamarin.Forms.Grid ();
		global::Xamarin.Forms.RelativeLayout __mCNF107 = new global::Xamarin.Forms.RelativeLayout ();
		global::Xamarin.Forms.ScrollView __mCNF108 = new global::Xamarin.Forms.ScrollView ();
		// The page itself, referred to through this local so it can be listed as the outermost
		// ancestor in the parent arrays built below.
		global::Garmerel.Views.Club.ClubMemberList __mCNF109 =
					this;
		// One shared name scope for the whole tree. Setting it on the page first and on the other
		// elements makes a name registered here findable from any of them, for example through
		// FindByName.
		global::Xamarin.Forms.Internals.NameScope __mCNF110 = new global::Xamarin.Forms.Internals.NameScope ();
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF109, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF108, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF107, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF106, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF13, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF16, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF18, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF19, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF20, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF21, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF22, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF27, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF105, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF104, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF29, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF30, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF31, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF32, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF33, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF34, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF35, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF36, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF37, __mCNF110);
			global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF38, __mCNF110);
            // RegisterName is reached through the INameScope interface. Registering the same name
            // twice in one scope throws in Xamarin.Forms, so every x:Name-style name here must be
            // unique.
            global::Xamarin.Forms.Internals.INameScope __nameScope = (global::Xamarin.Forms.Internals.INameScope)__mCNF110;
            __nameScope.RegisterName ("ImgHeaderBG", __mCNF38);
				// StyleId gets the element's name only when nothing else has set it. An existing
				// StyleId is kept, which is why the assignment is guarded by the null check.
				if (__mCNF38.StyleId == null) {
					__mCNF38.StyleId = "ImgHeaderBG";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF39, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF41, __mCNF110);
				__nameScope.RegisterName ("ImgClosePopup", __mCNF41);
				if (__mCNF41.StyleId == null) {
					__mCNF41.StyleId = "ImgClosePopup";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF40, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF43, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF45, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF46, __mCNF110);
				__nameScope.RegisterName ("ImgMemberTabBG", __mCNF46);
				if (__mCNF46.StyleId == null) {
					__mCNF46.StyleId = "ImgMemberTabBG";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF47, __mCNF110);
				__nameScope.RegisterName ("ImgNewMemberTabBG", __mCNF47);
				if (__mCNF47.StyleId == null) {
					__mCNF47.StyleId = "ImgNewMemberTabBG";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF48, __mCNF110);
				__nameScope.RegisterName ("ImgNewMemReq", __mCNF48);
				if (__mCNF48.StyleId == null) {
					__mCNF48.StyleId = "ImgNewMemReq";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF50, __mCNF110);
				__nameScope.RegisterName ("lblMemberTab", __mCNF50);
				if (__mCNF50.StyleId == null) {
					__mCNF50.StyleId = "lblMemberTab";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF49, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF52, __mCNF110);
				__nameScope.RegisterName ("lblNewMemberTab", __mCNF52);
				if (__mCNF52.StyleId == null) {
					__mCNF52.StyleId = "lblNewMemberTab";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF51, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF53, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF54, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF55, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF57, __mCNF110);
				__nameScope.RegisterName ("FrmEmpty", __mCNF57);
				if (__mCNF57.StyleId == null) {
					__mCNF57.StyleId = "FrmEmpty";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF56, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF97, __mCNF110);
				__nameScope.RegisterName ("FrmMemberList", __mCNF97);
				if (__mCNF97.StyleId == null) {
					__mCNF97.StyleId = "FrmMemberList";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF96, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF58, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF59, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF60, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF61, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF62, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF63, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF64, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF67, __mCNF110);
				__nameScope.RegisterName ("SearchUserName", __mCNF67);
				if (__mCNF67.StyleId == null) {
					__mCNF67.StyleId = "SearchUserName";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF68, __mCNF110);
				__nameScope.RegisterName ("ImgSerachMember", __mCNF68);
				if (__mCNF68.StyleId == null) {
					__mCNF68.StyleId = "ImgSerachMember";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF71, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF70, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF73, __mCNF110);
				__nameScope.RegisterName ("lblClubMemberCount", __mCNF73);
				if (__mCNF73.StyleId == null) {
					__mCNF73.StyleId = "lblClubMemberCount";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF76, __mCNF110);
				__nameScope.RegisterName ("lblClubListDetails", __mCNF76);
				if (__mCNF76.StyleId == null) {
					__mCNF76.StyleId = "lblClubListDetails";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF75, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF78, __mCNF110);
				__nameScope.RegisterName ("ImgArrowDown", __mCNF78);
				if (__mCNF78.StyleId == null) {
					__mCNF78.StyleId = "ImgArrowDown";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF77, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF80, __mCNF110);
				__nameScope.RegisterName ("ImgArrowUp", __mCNF80);
				if (__mCNF80.StyleId == null) {
					__mCNF80.StyleId = "ImgArrowUp";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF79, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF82, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF81, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF84, __mCNF110);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF90, __mCNF110);
				__nameScope.RegisterName ("FrmMemList", __mCNF90);
				if (__mCNF90.StyleId == null) {
					__mCNF90.StyleId = "FrmMemList";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF86, __mCNF110);
				__nameScope.RegisterName ("ListMemberTab", __mCNF86);
				if (__mCNF86.StyleId == null) {
					__mCNF86.StyleId = "ListMemberTab";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF92, __mCNF110);
				__nameScope.RegisterName ("PageLoderParent", __mCNF92);
				if (__mCNF92.StyleId == null) {
					__mCNF92.StyleId = "PageLoderParent";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF91, __mCNF110);
				__nameScope.RegisterName ("PageLoder", __mCNF91);
				if (__mCNF91.StyleId == null) {
					__mCNF91.StyleId = "PageLoder";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF93, __mCNF110);
				__nameScope.RegisterName ("MemberMenu", __mCNF93);
				if (__mCNF93.StyleId == null) {
					__mCNF93.StyleId = "MemberMenu";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF103, __mCNF110);
				__nameScope.RegisterName ("FrmNewMemberList", __mCNF103);
				if (__mCNF103.StyleId == null) {
					__mCNF103.StyleId = "FrmNewMemberList";
				}
				global::Xamarin.Forms.Internals.NameScope.SetNameScope(__mCNF99, __mCNF110);
				__nameScope.RegisterName ("ListNewMemberTab", __mCNF99);
				if (__mCNF99.StyleId == null) {
					__mCNF99.StyleId = "ListNewMemberTab";
				}
				// Copies the named locals into the page fields. This happens before any property
				// is set, so the fields and the locals refer to the same objects for the rest of
				// the method.
				ImgHeaderBG = __mCNF38;
				ImgClosePopup = __mCNF41;
				ImgMemberTabBG = __mCNF46;
				ImgNewMemberTabBG = __mCNF47;
				ImgNewMemReq = __mCNF48;
				lblMemberTab = __mCNF50;
				lblNewMemberTab = __mCNF52;
				FrmEmpty = __mCNF57;
				FrmMemberList = __mCNF97;
				SearchUserName = __mCNF67;
				ImgSerachMember = __mCNF68;
				lblClubMemberCount = __mCNF73;
				lblClubListDetails = __mCNF76;
				ImgArrowDown = __mCNF78;
				ImgArrowUp = __mCNF80;
				FrmMemList = __mCNF90;
				ListMemberTab = __mCNF86;
				PageLoderParent = __mCNF92;
				PageLoder = __mCNF91;
				MemberMenu = __mCNF93;
				FrmNewMemberList = __mCNF103;
				ListNewMemberTab = __mCNF99;
			// The dictionary is attached to the page before the converters are added. Because it
			// is the same object, the later Add calls are visible through the page's Resources;
			// adding a duplicate key would throw.
			__mCNF109.Resources = __mCNF3;
			// Converter keys used by bindings inside the row templates. A template referring to a
			// key not added here would have nothing to find in this dictionary and would continue
			// the lookup higher up.
			__mCNF3.Add ("memberMenuConverter", __mCNF);
			__mCNF3.Add ("SetProfileImage", __mCNF1);
			__mCNF3.Add ("doubleToStringConverter", __mCNF2);
			// Tapping the dimmed area outside the card closes the popup.
			__mCNF109.SetValue (global::Rg.Plugins.Popup.Pages.PopupPage.CloseWhenBackgroundIsClickedProperty, true);
			// Backdrop colour behind the card. The last argument is the alpha, 0.6, so the page
			// underneath stays partly visible.
			__mCNF109.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color (0.027450980618596077, 0.0313725508749485, 0.03921568766236305, 0.6000000238418579));
			// Assigns the same dictionary again; the page keeps the converters added above.
			__mCNF109.Resources = __mCNF3;
			// Both directions are centred. With ScaleIn and ScaleOut at 1, the card keeps its size
			// during the animation rather than growing or shrinking.
			__mCNF8.PositionIn = global::Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center;
			__mCNF8.PositionOut = global::Rg.Plugins.Popup.Enums.MoveAnimationOptions.Center;
			__mCNF8.ScaleIn = 1;
			__mCNF8.ScaleOut = 1;
			// Durations are parsed from strings by the popup library's uint converter. "200"
			// becomes 200u for both opening and closing.
			__mCNF8.DurationIn = (uint)new global::Rg.Plugins.Popup.Converters.TypeConverters.UintTypeConverter().ConvertFromInvariantString("200");
			__mCNF8.DurationOut = (uint)new global::Rg.Plugins.Popup.Converters.TypeConverters.UintTypeConverter().ConvertFromInvariantString("200");
			// Opening eases with SinOut and closing with SinIn, so motion slows as the card
			// arrives and speeds up as it leaves.
			__mCNF8.EasingIn = (global::Xamarin.Forms.Easing)new global::Rg.Plugins.Popup.Converters.TypeConverters.EasingTypeConverter().ConvertFromInvariantString("SinOut");
			__mCNF8.EasingOut = (global::Xamarin.Forms.Easing)new global::Rg.Plugins.Popup.Converters.TypeConverters.EasingTypeConverter().ConvertFromInvariantString("SinIn");
			// The backdrop fades along with the card instead of appearing at once.
			__mCNF8.HasBackgroundAnimation = true;
			// The configured animation is set on the page only after all of its fields are filled,
			// so the page never holds a half-configured animation.
			__mCNF109.SetValue (global::Rg.Plugins.Popup.Pages.PopupPage.AnimationProperty, __mCNF8);
			// Zero spacing means the star-sized rows and columns of the outermost grid divide its
			// full size with no gaps.
			__mCNF106.SetValue (global::Xamarin.Forms.Grid.RowSpacingProperty, 0d);
			__mCNF106.SetValue (global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0d);
			// Height constraint relative to the parent, with factor 1 and constant 0. If the
			// RelativeLayout is 800 units high, the grid gets 1 × 800 + 0 = 800.
			__mCNF9.Type = global::Xamarin.Forms.ConstraintType.RelativeToParent;
			__mCNF9.ElementName = "MainLayout";
			__mCNF9.Property = "Height";
			__mCNF9.Factor = 1;
			__mCNF9.Constant = 0;
			global::Xamarin.Forms.ConstraintExpression __valueProvider = __mCNF9;
			// Service provider handed to the extension's ProvideValue. It supplies the target
			// element, the namespace resolver and the source position for error messages.
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF10 = __serviceProvider;
			global::System.Type __mCNF111 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			// Parent chain for the target, innermost first: the grid, the RelativeLayout, the
			// ScrollView, then the page. The array length must match the four entries filled
			// below.
			object[] __mCNF112 = new object[0 + 4];
			__mCNF112[0] = __mCNF106;
			__mCNF112[1] = __mCNF107;
			__mCNF112[2] = __mCNF108;
			__mCNF112[3] = __mCNF109;
			// Tells the extension which object and which property
			// (RelativeLayout.HeightConstraintProperty) it is producing a value for.
			__mCNF10.Add(__mCNF111, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF112, global::Xamarin.Forms.RelativeLayout.HeightConstraintProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF114 = __serviceProvider;
				global::System.Type __mCNF115 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				// Maps each markup prefix to a CLR namespace and assembly, so type names inside
				// the extension can be resolved. The same mapping is rebuilt for every extension
				// call below.
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF116 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF116.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF116.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF116.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF116.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF116.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF116.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF116.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF116.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				// The type resolver searches the prefixes above and the assembly that contains
				// this page's type.
				__mCNF114.Add(__mCNF115, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF116, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				// Records where the element appeared in the markup, so a failing extension can
				// report a useful position.
				__serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (37, 52)));
			// The extension turns its Type, Property, Factor and Constant settings into a
			// Constraint. The constraint is then applied as an attached property on the grid.
			global::Xamarin.Forms.Constraint __mCNF12 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Constraint>)__valueProvider).ProvideValue (__serviceProvider);
			__mCNF106.SetValue (global::Xamarin.Forms.RelativeLayout.HeightConstraintProperty, __mCNF12);
			// Width constraint built the same way: factor 1 and constant 0 give the grid the
			// RelativeLayout's full width, for example 360 → 360.
			__mCNF11.Type = global::Xamarin.Forms.ConstraintType.RelativeToParent;
			__mCNF11.ElementName = "MainLayout";
			__mCNF11.Property = "Width";
			__mCNF11.Factor = 1;
			__mCNF11.Constant = 0;
			global::Xamarin.Forms.ConstraintExpression __valueProvider1 = __mCNF11;
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider1 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF14 = __serviceProvider1;
			global::System.Type __mCNF117 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF118 = new object[0 + 4];
			__mCNF118[0] = __mCNF106;
			__mCNF118[1] = __mCNF107;
			__mCNF118[2] = __mCNF108;
			__mCNF118[3] = __mCNF109;
			__mCNF14.Add(__mCNF117, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF118, global::Xamarin.Forms.RelativeLayout.WidthConstraintProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF120 = __serviceProvider1;
				global::System.Type __mCNF121 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF122 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF122.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF122.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF122.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF122.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF122.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF122.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF122.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF122.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF120.Add(__mCNF121, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF122, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider1.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (38, 23)));
			global::Xamarin.Forms.Constraint __mCNF15 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Constraint>)__valueProvider1).ProvideValue (__serviceProvider1);
			__mCNF106.SetValue (global::Xamarin.Forms.RelativeLayout.WidthConstraintProperty, __mCNF15);
			// Taps on empty parts of the outermost grid, including the backdrop area around the
			// card, go to OnGridTap.
			__mCNF13.Tapped += new global::System.EventHandler(OnGridTap);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.IGestureRecognizer>)__mCNF106.GestureRecognizers).Add (__mCNF13);
			// Star widths 0.5, 9.0 and 0.5 add up to 10. On a 400-wide screen that gives 20, 360
			// and 20, so the card takes the middle 90 %.
			__mCNF16.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("0.5*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF106.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF16);
			__mCNF18.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("9.0*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF106.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF18);
			__mCNF19.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("0.5*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF106.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF19);
			// Star heights 0.08, 0.82 and 0.1 add up to 1.0. On an 800-high screen the rows are
			// 64, 656 and 80, and the card sits in the 656-unit row.
			__mCNF20.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("0.08*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF106.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF20);
			__mCNF21.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("0.82*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF106.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF21);
			__mCNF22.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("0.1*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF106.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF22);
			// Row 1, column 1 is the centre cell of the outermost grid. The box fills it and sits
			// behind the card frame, which is added to the same cell later.
			__mCNF27.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF27.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__mCNF27.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF27.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			// The style is applied as a dynamic resource under CommonPopupStyle. If that resource
			// is replaced at runtime, the box restyles without being rebuilt.
			__mCNF25.Key = "CommonPopupStyle";
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __valueProvider2 = __mCNF25;
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider2 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF23 = __serviceProvider2;
			global::System.Type __mCNF123 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF124 = new object[0 + 5];
			__mCNF124[0] = __mCNF27;
			__mCNF124[1] = __mCNF106;
			__mCNF124[2] = __mCNF107;
			__mCNF124[3] = __mCNF108;
			__mCNF124[4] = __mCNF109;
			__mCNF23.Add(__mCNF123, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF124, global::Xamarin.Forms.VisualElement.StyleProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF126 = __serviceProvider2;
				global::System.Type __mCNF127 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF128 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF128.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF128.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF128.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF128.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF128.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF128.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF128.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF128.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF126.Add(__mCNF127, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF128, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider2.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (55, 57)));
			// ProvideValue returns only a DynamicResource holding the key. SetDynamicResource then
			// links the Style property to that key, so the box picks up the style from whatever
			// ancestor or application resources define it.
			global::Xamarin.Forms.Internals.DynamicResource __mCNF26 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)__valueProvider2).ProvideValue (__serviceProvider2);
			((global::Xamarin.Forms.Internals.IDynamicResourceHandler)__mCNF27).SetDynamicResource (global::Xamarin.Forms.VisualElement.StyleProperty, __mCNF26.Key);
			
			// Set after the style link. This corner radius applies directly to the box rather than
			// coming from the resolved style.
			__mCNF27.SetValue (global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 3d);
			__mCNF106.Children.Add (__mCNF27);
			// Card frame in the same centre cell as the rounded box. Transparent background and
			// outline, no padding, no corner and no shadow let the rounded box behind it show
			// through as the card.
			__mCNF105.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF105.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__mCNF105.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0, 0, 0, 0));
			__mCNF105.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF105.SetValue (global::Xamarin.Forms.Frame.OutlineColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF105.SetValue (global::Xamarin.Forms.Frame.CornerRadiusProperty, 0f);
			__mCNF105.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF105.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF105.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
			// Inner grid of the card with zero spacing and padding, so star rows and columns
			// divide its full area.
			__mCNF104.SetValue (global::Xamarin.Forms.Grid.RowSpacingProperty, 0d);
			__mCNF104.SetValue (global::Xamarin.Forms.Grid.ColumnSpacingProperty, 0d);
			__mCNF104.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0, 0, 0, 0));
			// A second recognizer with the same OnGridTap handler, so taps on empty parts of the
			// card reach the handler as well.
			__mCNF29.Tapped += new global::System.EventHandler(OnGridTap);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.IGestureRecognizer>)__mCNF104.GestureRecognizers).Add (__mCNF29);
			// The header row is fixed at 50 units. The remaining height splits 12:86:2; a 700-high
			// card leaves 650, giving 78, 559 and 13.
			__mCNF30.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("50"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF104.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF30);
			__mCNF31.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("12*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF104.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF31);
			__mCNF32.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("86*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF104.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF32);
			__mCNF33.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("2*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF104.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF33);
			// Columns split 0.1:3:3:0.1, a total of 6.2. A 360-wide card gives about 5.8, 174.2,
			// 174.2 and 5.8, so the two tab columns are equal.
			__mCNF34.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("0.1*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF104.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF34);
			__mCNF35.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("3.0*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF104.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF35);
			__mCNF36.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("3.0*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF104.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF36);
			__mCNF37.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("0.1*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF104.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF37);
			// The header image spans all four columns of row 0. It is top-aligned and stretched
			// with Aspect.Fill, so it distorts rather than crops to match the row width.
			__mCNF38.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
			__mCNF38.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
			__mCNF38.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
			__mCNF38.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("PopupHeaderBG"));
			__mCNF38.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
			__mCNF38.SetValue (global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
			__mCNF104.Children.Add (__mCNF38);
			// Title label over the header image. It is added after the image, so it is drawn above
			// it.
			__mCNF39.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
			__mCNF39.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
			__mCNF39.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
			__mCNF39.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
			__mCNF39.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__mCNF39.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(0.7254902124404907, 0.7254902124404907, 0.7254902124404907, 1));
			__mCNF39.SetValue (global::Xamarin.Forms.Label.TextProperty, "Member Details");
			// FontSize goes through FontSizeConverter with its own service provider. The string
			// "20" becomes the numeric size 20, while named sizes would be resolved against the
			// label.
			global::Xamarin.Forms.Label __objRef122 = __mCNF39;
			global::Xamarin.Forms.BindableProperty __mCNF113 = global::Xamarin.Forms.Label.FontSizeProperty;
			global::Xamarin.Forms.FontSizeConverter __mCNF119 =
							new global::Xamarin.Forms.FontSizeConverter ();
			string __mCNF125 = "20";
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider3 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF24 = __serviceProvider3;
			global::System.Type __mCNF129 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF130 = new object[0 + 7];
			__mCNF130[0] = __mCNF39;
			__mCNF130[1] = __mCNF104;
			__mCNF130[2] = __mCNF105;
			__mCNF130[3] = __mCNF106;
			__mCNF130[4] = __mCNF107;
			__mCNF130[5] = __mCNF108;
			__mCNF130[6] = __mCNF109;
			// The parent chain here has seven entries because the label sits inside the inner
			// grid, the card frame, the outermost grid, the RelativeLayout and the ScrollView, all
			// within the page.
			__mCNF24.Add(__mCNF129, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF130, global::Xamarin.Forms.Label.FontSizeProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF132 = __serviceProvider3;
				global::System.Type __mCNF133 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF134 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF134.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF134.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF134.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF134.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF134.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF134.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF134.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF134.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF132.Add(__mCNF133, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF134, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider3.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (81, 78)));
			__objRef122.SetValue (__mCNF113, (object)((global::Xamarin.Forms.IExtendedTypeConverter)__mCNF119).ConvertFromInvariantString (__mCNF125, __serviceProvider3));
			__mCNF104.Children.Add (__mCNF39);
			// Close icon in row 0 spanning columns 2–3, aligned to the end and top. It is added
			// after the title, so it is drawn above the title where they overlap.
			__mCNF41.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
			__mCNF41.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 2);
			__mCNF41.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
			__mCNF41.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("PopupClose1"));
			__mCNF41.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
			__mCNF41.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.StartAndExpand);
			__mCNF41.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (5, 5, 5, 5));
			// Tapping the close icon calls OnBtnClosePopup. This recognizer is separate from the
			// backdrop-close setting on the page.
			__mCNF40.Tapped += new global::System.EventHandler(OnBtnClosePopup);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.IGestureRecognizer>)__mCNF41.GestureRecognizers).Add (__mCNF40);
			__mCNF104.Children.Add (__mCNF41);
			// Tab strip background across both tab columns of row 1, styled through the
			// CommonMenuBG dynamic resource.
			__mCNF43.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF43.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__mCNF43.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
			__mCNF43.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF43.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF42.Key = "CommonMenuBG";
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __valueProvider3 = __mCNF42;
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider4 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF28 = __serviceProvider4;
			global::System.Type __mCNF135 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF136 = new object[0 + 7];
			__mCNF136[0] = __mCNF43;
			__mCNF136[1] = __mCNF104;
			__mCNF136[2] = __mCNF105;
			__mCNF136[3] = __mCNF106;
			__mCNF136[4] = __mCNF107;
			__mCNF136[5] = __mCNF108;
			__mCNF136[6] = __mCNF109;
			__mCNF28.Add(__mCNF135, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF136, global::Xamarin.Forms.VisualElement.StyleProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF138 = __serviceProvider4;
				global::System.Type __mCNF139 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF140 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF140.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF140.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF140.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF140.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF140.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF140.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF140.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF140.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF138.Add(__mCNF139, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF140, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider4.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (91, 61)));
			global::Xamarin.Forms.Internals.DynamicResource __mCNF137 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)__valueProvider3).ProvideValue (__serviceProvider4);
			((global::Xamarin.Forms.Internals.IDynamicResourceHandler)__mCNF43).SetDynamicResource (global::Xamarin.Forms.VisualElement.StyleProperty, __mCNF137.Key);
			
			// Square corners are set directly here, in addition to whatever the CommonMenuBG style
			// supplies.
			__mCNF43.SetValue (global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 0d);
			__mCNF104.Children.Add (__mCNF43);
			// Second box in the same tab cells, inset by 5 units on each side and styled through
			// CommonSubMenuBG. It is added after the first box, so it is drawn on top of it.
			__mCNF45.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF45.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__mCNF45.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
			__mCNF45.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF45.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF45.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (5, 5, 5, 5));
			__mCNF44.Key = "CommonSubMenuBG";
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __valueProvider4 = __mCNF44;
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider5 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF200 = __serviceProvider5;
			global::System.Type __mCNF201 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF202 = new object[0 + 7];
			__mCNF202[0] = __mCNF45;
			__mCNF202[1] = __mCNF104;
			__mCNF202[2] = __mCNF105;
			__mCNF202[3] = __mCNF106;
			__mCNF202[4] = __mCNF107;
			__mCNF202[5] = __mCNF108;
			__mCNF202[6] = __mCNF109;
			__mCNF200.Add(__mCNF201, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF202, global::Xamarin.Forms.VisualElement.StyleProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF204 = __serviceProvider5;
				global::System.Type __mCNF205 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF206 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF206.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF206.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF206.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF206.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF206.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF206.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF206.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF206.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF204.Add(__mCNF205, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF206, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider5.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (94, 78)));
			global::Xamarin.Forms.Internals.DynamicResource __mCNF207 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)__valueProvider4).ProvideValue (__serviceProvider5);
			((global::Xamarin.Forms.Internals.IDynamicResourceHandler)__mCNF45).SetDynamicResource (global::Xamarin.Forms.VisualElement.StyleProperty, __mCNF207.Key);
			
			__mCNF104.Children.Add (__mCNF45);
			// Highlight image for the Member tab. It starts fully transparent, and its margin
			// leaves no gap on the right so the two highlights meet in the middle.
			__mCNF46.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF46.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__mCNF46.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("ImgTabOver"));
			__mCNF46.SetValue (global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
			__mCNF46.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(8, 8, 0, 8));
			__mCNF46.SetValue (global::Xamarin.Forms.VisualElement.OpacityProperty, 0d);
			__mCNF104.Children.Add (__mCNF46);
			// Highlight for the New Member tab, mirroring the first with no gap on the left. Both
			// use the ImgTabOver image and start invisible.
			__mCNF47.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF47.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 2);
			__mCNF47.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("ImgTabOver"));
			__mCNF47.SetValue (global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
			__mCNF47.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 8, 8, 8));
			__mCNF47.SetValue (global::Xamarin.Forms.VisualElement.OpacityProperty, 0d);
			__mCNF104.Children.Add (__mCNF47);
			// New-request badge in the New Member tab cell, at the top right and scaled to 0.6. It
			// starts hidden through IsVisible False rather than through opacity.
			__mCNF48.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF48.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 2);
			__mCNF48.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("ClubNewReq"));
			__mCNF48.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
			__mCNF48.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
			__mCNF48.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.6d);
			__mCNF48.SetValue (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("False"));
			__mCNF104.Children.Add (__mCNF48);
			// Member tab caption in column 1. It is added after the highlight images, so the white
			// text is drawn above the highlight.
			__mCNF50.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF50.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__mCNF50.SetValue (global::Xamarin.Forms.Label.TextProperty, "Member");
			__mCNF50.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
			__mCNF50.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
			__mCNF50.SetValue (global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
			__mCNF50.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (5, 5, 0, 5));
			// Tapping the Member caption calls OnMemberTab. The recognizer is on the label, so the
			// tap area is the label's bounds inside its margin.
			__mCNF49.Tapped += new global::System.EventHandler(OnMemberTab);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.IGestureRecognizer>)__mCNF50.GestureRecognizers).Add (__mCNF49);
			__mCNF104.Children.Add (__mCNF50);
			// New Member caption in column 2. It is added after the badge, so it is drawn above
			// the badge where they overlap.
			__mCNF52.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF52.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 2);
			__mCNF52.SetValue (global::Xamarin.Forms.Label.TextProperty, "New Member");
			__mCNF52.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
			__mCNF52.SetValue (global::Xamarin.Forms.Label.HorizontalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
			__mCNF52.SetValue (global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter ().ConvertFromInvariantString ("Center"));
			__mCNF52.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 5, 5, 5));
			// Tapping the New Member caption calls OnNewMemberTab.
			__mCNF51.Tapped += new global::System.EventHandler(OnNewMemberTab);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.IGestureRecognizer>)__mCNF52.GestureRecognizers).Add (__mCNF51);
			__mCNF104.Children.Add (__mCNF52);
			// Empty-state frame in the content row across both tab columns, centred and hidden. It
			// is added before both list frames, so they draw over it when all are visible.
			__mCNF57.SetValue (global::Xamarin.Forms.Grid.RowProperty, 2);
			__mCNF57.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__mCNF57.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
			__mCNF57.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF57.SetValue (global::Xamarin.Forms.Frame.OutlineColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF57.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
			__mCNF57.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__mCNF57.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__mCNF57.SetValue (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("False"));
			// Zero padding and row spacing. The two fixed rows give 30 units of gap above a
			// 20-unit row for the message.
			__mCNF56.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0, 0, 0, 0));
			__mCNF56.SetValue (global::Xamarin.Forms.Grid.RowSpacingProperty, 0d);
			__mCNF53.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("30"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF56.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF53);
			__mCNF54.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("20"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF56.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF54);
			__mCNF55.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			// Fixed empty-state text, shown at 0.3 opacity and top-aligned in its 20-unit row.
			__mCNF55.SetValue (global::Xamarin.Forms.Label.TextProperty, "No messages");
			__mCNF55.SetValue (global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(0.3607843220233917, 0.3921568691730499, 0.47058823704719543, 1));
			__mCNF55.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__mCNF55.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
			__mCNF55.SetValue (global::Xamarin.Forms.VisualElement.OpacityProperty, 0.3);
			__mCNF56.Children.Add (__mCNF55);
			// The grid becomes the frame's content, and the frame is added to the card's inner
			// grid.
			__mCNF57.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, __mCNF56);
			__mCNF104.Children.Add (__mCNF57);
			// The menu view's three click events are wired here, before the view's own layout
			// properties are set further down.
			__mCNF93.RakeItemClicked += new global::System.EventHandler(OnRakeItemClicked);
		__mCNF93.WinningItemClicked += new global::System.EventHandler(OnWinningItemClicked);
		__mCNF93.HandItemClicked += new global::System.EventHandler(OnHandItemClicked);
			// FrmMemberList occupies the same row-2 cells as FrmEmpty. Its 5-unit side and top
			// margins, with no bottom margin, let the list reach the bottom gap row.
			__mCNF97.SetValue (global::Xamarin.Forms.Grid.RowProperty, 2);
			__mCNF97.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__mCNF97.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
			__mCNF97.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0, 0, 0, 0));
			__mCNF97.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF97.SetValue (global::Xamarin.Forms.Frame.OutlineColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF97.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
			__mCNF97.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (5, 5, 5, 0));
			// Columns split 9:51:30:10 out of 100. A 340-wide frame gives 30.6, 173.4, 102 and 34,
			// holding the search icon, count label, details label and arrows.
			__mCNF58.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("9*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF96.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF58);
			__mCNF59.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("51*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF96.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF59);
			__mCNF60.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("30*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF96.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF60);
			__mCNF61.SetValue (global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("10*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)__mCNF96.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add (__mCNF61);
			// Rows split 12:6:82. For a 550-high frame that is 66 for search, 33 for the count and
			// 451 for the list.
			__mCNF62.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("12*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF96.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF62);
			__mCNF63.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("6*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF96.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF63);
			__mCNF64.SetValue (global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter ().ConvertFromInvariantString ("82*"));
			((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)__mCNF96.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add (__mCNF64);
			// The search entry spans all four columns of row 0. The search and clear icons are
			// added after it in columns 0 and 3, so they are drawn over its ends.
			__mCNF67.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
			__mCNF67.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
			__mCNF67.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
			__mCNF67.SetValue (global::Xamarin.Forms.Entry.PlaceholderProperty, "Search Member");
			// The binding has no source set. It resolves against whatever BindingContext the entry
			// inherits, and stays empty until one is set.
			__mCNF65.Path = "SearchPlayerName";
			global::Xamarin.Forms.BindingBase __mCNF143 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__mCNF65).ProvideValue (null);
			__mCNF67.SetBinding (global::Xamarin.Forms.Entry.TextProperty, __mCNF143);
			// The entry's style comes from the CommonEntryPlaceholder dynamic resource, linked in
			// the same way as the box styles above.
			__mCNF66.Key = "CommonEntryPlaceholder";
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __valueProvider5 = __mCNF66;
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider6 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF210 = __serviceProvider6;
			global::System.Type __mCNF141 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF142 = new object[0 + 9];
			__mCNF142[0] = __mCNF67;
			__mCNF142[1] = __mCNF96;
			__mCNF142[2] = __mCNF97;
			__mCNF142[3] = __mCNF104;
			__mCNF142[4] = __mCNF105;
			__mCNF142[5] = __mCNF106;
			__mCNF142[6] = __mCNF107;
			__mCNF142[7] = __mCNF108;
			__mCNF142[8] = __mCNF109;
			__mCNF210.Add(__mCNF141, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF142, global::Xamarin.Forms.VisualElement.StyleProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF144 = __serviceProvider6;
				global::System.Type __mCNF145 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF146 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF146.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF146.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF146.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF146.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF146.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF146.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF146.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF146.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF144.Add(__mCNF145, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF146, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider6.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (136, 41)));
			global::Xamarin.Forms.Internals.DynamicResource __mCNF211 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)__valueProvider5).ProvideValue (__serviceProvider6);
			((global::Xamarin.Forms.Internals.IDynamicResourceHandler)__mCNF67).SetDynamicResource (global::Xamarin.Forms.VisualElement.StyleProperty, __mCNF211.Key);
			
			// Entry properties set directly here rather than in the style: fill vertically and use
			// white text.
			__mCNF67.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF67.SetValue (global::Xamarin.Forms.Entry.TextColorProperty, global::Xamarin.Forms.Color.White);
			__mCNF67.SetValue (global::Garmerel.NativeControls.NativeEntry.IsTxtSearchMemberProperty, true);
			global::Garmerel.NativeControls.NativeEntry __objRef155 = __mCNF67;
			global::Xamarin.Forms.BindableProperty __mCNF147 = global::Xamarin.Forms.Entry.FontSizeProperty;
			global::Xamarin.Forms.FontSizeConverter __mCNF148 =
							new global::Xamarin.Forms.FontSizeConverter ();
			// Entry font size 14, parsed by FontSizeConverter with a service provider whose
			// nine-entry parent chain runs from the entry up to the page.
			string __mCNF149 = "14";
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider7 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF212 = __serviceProvider7;
			global::System.Type __mCNF150 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF151 = new object[0 + 9];
			__mCNF151[0] = __mCNF67;
			__mCNF151[1] = __mCNF96;
			__mCNF151[2] = __mCNF97;
			__mCNF151[3] = __mCNF104;
			__mCNF151[4] = __mCNF105;
			__mCNF151[5] = __mCNF106;
			__mCNF151[6] = __mCNF107;
			__mCNF151[7] = __mCNF108;
			__mCNF151[8] = __mCNF109;
			__mCNF212.Add(__mCNF150, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF151, global::Xamarin.Forms.Entry.FontSizeProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF153 = __serviceProvider7;
				global::System.Type __mCNF154 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF155 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF155.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF155.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF155.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF155.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF155.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF155.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF155.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF155.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF153.Add(__mCNF154, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF155, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider7.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (136, 165)));
			__objRef155.SetValue (__mCNF147, (object)((global::Xamarin.Forms.IExtendedTypeConverter)__mCNF148).ConvertFromInvariantString (__mCNF149, __serviceProvider7));
			__mCNF96.Children.Add (__mCNF67);
			// Search icon at the start of row 0, scaled to 0.8. It has no tap recognizer.
			__mCNF68.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
			__mCNF68.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
			__mCNF68.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IconSerachMember"));
			__mCNF68.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
			__mCNF68.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.8d);
			__mCNF96.Children.Add (__mCNF68);
			// Clear icon at the end of row 0. Its opacity is bound to IconTextCross, and its tap
			// calls OnClearText.
			__mCNF71.SetValue (global::Xamarin.Forms.Grid.RowProperty, 0);
			__mCNF71.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 3);
			__mCNF71.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IconClear"));
			__mCNF71.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
			__mCNF71.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (5, 5, 5, 5));
			__mCNF69.Path = "IconTextCross";
			global::Xamarin.Forms.BindingBase __mCNF152 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__mCNF69).ProvideValue (null);
			__mCNF71.SetBinding (global::Xamarin.Forms.VisualElement.OpacityProperty, __mCNF152);
			__mCNF70.Tapped += new global::System.EventHandler(OnClearText);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.IGestureRecognizer>)__mCNF71.GestureRecognizers).Add (__mCNF70);
			__mCNF96.Children.Add (__mCNF71);
			// Count label spanning the first three columns of row 1. Its text is bound through
			// StringFormat, so a ClubMemberCount of 12 displays as "Member : 12".
			__mCNF73.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF73.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
			__mCNF73.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 3);
			__mCNF72.StringFormat = "Member : {0}";
			__mCNF72.Path = "ClubMemberCount";
			// ProvideValue is passed null because a plain binding needs no service provider. The
			// binding resolves against the inherited BindingContext.
			global::Xamarin.Forms.BindingBase __mCNF161 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)__mCNF72).ProvideValue (null);
			__mCNF73.SetBinding (global::Xamarin.Forms.Label.TextProperty, __mCNF161);
			__mCNF73.SetValue (global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
			global::Xamarin.Forms.Label __objRef157 = __mCNF73;
			global::Xamarin.Forms.BindableProperty __mCNF156 = global::Xamarin.Forms.Label.FontSizeProperty;
			global::Xamarin.Forms.FontSizeConverter __mCNF157 =
							new global::Xamarin.Forms.FontSizeConverter ();
			// Count label font size 16.
			string __mCNF158 = "16";
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider8 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF213 = __serviceProvider8;
			global::System.Type __mCNF159 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF160 = new object[0 + 9];
			__mCNF160[0] = __mCNF73;
			__mCNF160[1] = __mCNF96;
			__mCNF160[2] = __mCNF97;
			__mCNF160[3] = __mCNF104;
			__mCNF160[4] = __mCNF105;
			__mCNF160[5] = __mCNF106;
			__mCNF160[6] = __mCNF107;
			__mCNF160[7] = __mCNF108;
			__mCNF160[8] = __mCNF109;
			__mCNF213.Add(__mCNF159, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF160, global::Xamarin.Forms.Label.FontSizeProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF162 = __serviceProvider8;
				global::System.Type __mCNF163 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF164 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF164.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF164.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF164.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF164.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF164.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF164.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF164.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF164.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF162.Add(__mCNF163, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF164, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider8.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (145, 197)));
			__objRef157.SetValue (__mCNF156, (object)((global::Xamarin.Forms.IExtendedTypeConverter)__mCNF157).ConvertFromInvariantString (__mCNF158, __serviceProvider8));
			__mCNF73.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
			__mCNF96.Children.Add (__mCNF73);
			// Details label in column 2 of row 1. Its style comes from CommonLabelColor, and its
			// font size 16 is set directly afterwards.
			__mCNF76.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF76.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 2);
			__mCNF74.Key = "CommonLabelColor";
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __valueProvider6 = __mCNF74;
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider9 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF214 = __serviceProvider9;
			global::System.Type __mCNF165 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF166 = new object[0 + 9];
			__mCNF166[0] = __mCNF76;
			__mCNF166[1] = __mCNF96;
			__mCNF166[2] = __mCNF97;
			__mCNF166[3] = __mCNF104;
			__mCNF166[4] = __mCNF105;
			__mCNF166[5] = __mCNF106;
			__mCNF166[6] = __mCNF107;
			__mCNF166[7] = __mCNF108;
			__mCNF166[8] = __mCNF109;
			__mCNF214.Add(__mCNF165, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF166, global::Xamarin.Forms.VisualElement.StyleProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF168 = __serviceProvider9;
				global::System.Type __mCNF169 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF170 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF170.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF170.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF170.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF170.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF170.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF170.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF170.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF170.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF168.Add(__mCNF169, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF170, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider9.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (147, 97)));
			global::Xamarin.Forms.Internals.DynamicResource __mCNF167 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)__valueProvider6).ProvideValue (__serviceProvider9);
			((global::Xamarin.Forms.Internals.IDynamicResourceHandler)__mCNF76).SetDynamicResource (global::Xamarin.Forms.VisualElement.StyleProperty, __mCNF167.Key);
			
			global::Xamarin.Forms.Label __objRef161 = __mCNF76;
			global::Xamarin.Forms.BindableProperty __mCNF171 = global::Xamarin.Forms.Label.FontSizeProperty;
			global::Xamarin.Forms.FontSizeConverter __mCNF172 =
							new global::Xamarin.Forms.FontSizeConverter ();
			string __mCNF173 = "16";
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider10 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF215 = __serviceProvider10;
			global::System.Type __mCNF174 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF175 = new object[0 + 9];
			__mCNF175[0] = __mCNF76;
			__mCNF175[1] = __mCNF96;
			__mCNF175[2] = __mCNF97;
			__mCNF175[3] = __mCNF104;
			__mCNF175[4] = __mCNF105;
			__mCNF175[5] = __mCNF106;
			__mCNF175[6] = __mCNF107;
			__mCNF175[7] = __mCNF108;
			__mCNF175[8] = __mCNF109;
			__mCNF215.Add(__mCNF174, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF175, global::Xamarin.Forms.Label.FontSizeProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF177 = __serviceProvider10;
				global::System.Type __mCNF178 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF179 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF179.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF179.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF179.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF179.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF179.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF179.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF179.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF179.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF177.Add(__mCNF178, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF179, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider10.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (147, 140)));
			__objRef161.SetValue (__mCNF171, (object)((global::Xamarin.Forms.IExtendedTypeConverter)__mCNF172).ConvertFromInvariantString (__mCNF173, __serviceProvider10));
			
			__mCNF76.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
			__mCNF76.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
			// A negative right margin of 10 lets the end-aligned label extend 10 units into the
			// arrow column.
			__mCNF76.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 0, -10, 0));
			// Tapping the details label calls OnMemberMenuTap, the same handler used by both
			// arrows and the transparent box.
			__mCNF75.Tapped += new global::System.EventHandler(OnMemberMenuTap);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.IGestureRecognizer>)__mCNF76.GestureRecognizers).Add (__mCNF75);
			__mCNF96.Children.Add (__mCNF76);
			// Down arrow in column 3 of row 1, visible at opacity 1. The up arrow, added next,
			// shares the cell at opacity 0, so only one of the pair shows at a time.
			__mCNF78.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF78.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 3);
			__mCNF78.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IconDownArrow"));
			__mCNF78.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
			__mCNF78.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.6d);
			__mCNF78.SetValue (global::Xamarin.Forms.VisualElement.OpacityProperty, 1d);
			__mCNF77.Tapped += new global::System.EventHandler(OnMemberMenuTap);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.IGestureRecognizer>)__mCNF78.GestureRecognizers).Add (__mCNF77);
			__mCNF96.Children.Add (__mCNF78);
			// Up arrow, starting fully transparent in the same cell as the down arrow.
			__mCNF80.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF80.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 3);
			__mCNF80.SetValue (global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter ().ConvertFromInvariantString ("IconUpArrow"));
			__mCNF80.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
			__mCNF80.SetValue (global::Xamarin.Forms.VisualElement.ScaleProperty, 0.6d);
			__mCNF80.SetValue (global::Xamarin.Forms.VisualElement.OpacityProperty, 0d);
			__mCNF79.Tapped += new global::System.EventHandler(OnMemberMenuTap);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.IGestureRecognizer>)__mCNF80.GestureRecognizers).Add (__mCNF79);
			__mCNF96.Children.Add (__mCNF80);
			// Transparent box over columns 2–3 of row 1. It is added after the label and arrows,
			// so it is drawn on top of them and widens the area that calls OnMemberMenuTap.
			__mCNF82.SetValue (global::Xamarin.Forms.Grid.RowProperty, 1);
			__mCNF82.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 2);
			__mCNF82.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
			__mCNF82.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF82.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF82.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
			
			__mCNF82.SetValue (global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 0d);
			__mCNF81.Tapped += new global::System.EventHandler(OnMemberMenuTap);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.IGestureRecognizer>)__mCNF82.GestureRecognizers).Add (__mCNF81);
			__mCNF96.Children.Add (__mCNF82);
			// List background box across all four columns of row 2, styled with CommonListViewBG
			// and square corners.
			__mCNF84.SetValue (global::Xamarin.Forms.Grid.RowProperty, 2);
			__mCNF84.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
			__mCNF84.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
			__mCNF84.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF84.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
			__mCNF83.Key = "CommonListViewBG";
			global::Xamarin.Forms.Xaml.DynamicResourceExtension __valueProvider7 = __mCNF83;
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __serviceProvider11 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
			global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF216 = __serviceProvider11;
			global::System.Type __mCNF180 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
			object[] __mCNF181 = new object[0 + 9];
			__mCNF181[0] = __mCNF84;
			__mCNF181[1] = __mCNF96;
			__mCNF181[2] = __mCNF97;
			__mCNF181[3] = __mCNF104;
			__mCNF181[4] = __mCNF105;
			__mCNF181[5] = __mCNF106;
			__mCNF181[6] = __mCNF107;
			__mCNF181[7] = __mCNF108;
			__mCNF181[8] = __mCNF109;
			__mCNF216.Add(__mCNF180, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(__mCNF181, global::Xamarin.Forms.VisualElement.StyleProperty));
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider __mCNF183 = __serviceProvider11;
				global::System.Type __mCNF184 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver __mCNF185 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				__mCNF185.Add ("", "http://xamarin.com/schemas/2014/forms");
				__mCNF185.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				__mCNF185.Add ("local", "clr-namespace:Garmerel.NativeControls");
				__mCNF185.Add ("local1", "clr-namespace:Garmerel.UtilityClasses");
				__mCNF185.Add ("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				__mCNF185.Add ("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				__mCNF185.Add ("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				__mCNF185.Add ("localControl4", "clr-namespace:Garmerel.Views.Menu");
				__mCNF183.Add(__mCNF184, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(__mCNF185, typeof(global::Garmerel.Views.Club.ClubMemberList).GetTypeInfo().Assembly));
				__serviceProvider11.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo (171, 69)));
			global::Xamarin.Forms.Internals.DynamicResource __mCNF182 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)__valueProvider7).ProvideValue (__serviceProvider11);
			((global::Xamarin.Forms.Internals.IDynamicResourceHandler)__mCNF84).SetDynamicResource (global::Xamarin.Forms.VisualElement.StyleProperty, __mCNF182.Key);
			
			__mCNF84.SetValue (global::RoundedBoxView.Forms.Plugin.Abstractions.RoundedBoxView.CornerRadiusProperty, 0d);
			__mCNF96.Children.Add (__mCNF84);
			// Frame around the member list in the same cells as the background box. Five units of
			// padding above and below keep rows off the box edges.
			__mCNF90.SetValue (global::Xamarin.Forms.Grid.RowProperty, 2);
			__mCNF90.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
			__mCNF90.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
			__mCNF90.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF90.SetValue (global::Xamarin.Forms.Frame.OutlineColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF90.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
			__mCNF90.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0, 5, 0, 5));
			// Transparent list with no separators. Tapping a row calls Handle_ItemTappedMember
			// with the tapped item in the event arguments.
			__mCNF86.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF86.ItemTapped += new global::System.EventHandler<global::Xamarin.Forms.ItemTappedEventArgs>(Handle_ItemTappedMember);
			__mCNF86.SetValue (global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.None);
			// HasUnevenRows lets each row take the height its template produces instead of a fixed
			// row height.
			__mCNF86.SetValue (global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
			((global::Xamarin.Forms.Internals.IDataTemplate)__mCNF85).LoadTemplate =
						new global::System.Func<object> (new ClubMemberList.MemberRowTemplate {parentValues = new object[]{__mCNF85,__mCNF86,__mCNF90,__mCNF96,__mCNF97,__mCNF104,__mCNF105,__mCNF106,__mCNF107,__mCNF108,__mCNF109}, root = __mCNF109}.LoadDataTemplate);
			// The template's LoadTemplate is a delegate to a MemberRowTemplate object's
			// LoadDataTemplate. It receives the ancestor chain, from the template up to the page,
			// and the page as root. The list calls that delegate to create row content.
			__mCNF86.SetValue(global::Xamarin.Forms.ItemsView<global::Xamarin.Forms.Cell>.ItemTemplateProperty, __mCNF85);
			__mCNF90.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, __mCNF86);
			__mCNF96.Children.Add (__mCNF90);
			// Loader container in the list's cells, centred and hidden at start. It is added after
			// the list frame, so when shown it is drawn above the rows.
			__mCNF92.SetValue (global::Xamarin.Forms.Grid.RowProperty, 2);
			__mCNF92.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 0);
			__mCNF92.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 4);
			__mCNF92.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
			__mCNF92.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
			__mCNF92.SetValue (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter ().ConvertFromInvariantString ("False"));
			__mCNF91.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__mCNF91.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
			__mCNF92.Children.Add (__mCNF91);
			__mCNF96.Children.Add (__mCNF92);
			// Member menu in row 2, columns 1–3, requested at 140 wide. It is end- and top-aligned
			// with a 10-unit top margin and added after the loader, so it is drawn above the list
			// and the loader.
			__mCNF93.SetValue (global::Xamarin.Forms.Grid.RowProperty, 2);
			__mCNF93.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__mCNF93.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 3);
			__mCNF93.SetValue (global::Xamarin.Forms.VisualElement.WidthRequestProperty, 140d);
			__mCNF93.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
			__mCNF93.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Start);
			__mCNF93.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 10, 0, 0));
			__mCNF96.Children.Add (__mCNF93);
			// The list grid becomes FrmMemberList's content, and the frame is added to the card's
			// inner grid after FrmEmpty.
			__mCNF97.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, __mCNF96);
			__mCNF104.Children.Add (__mCNF97);
			// FrmNewMemberList uses the same row-2 cells as FrmMemberList and has an opaque
			// background. No visibility is set on it, so it starts visible and, being added later,
			// covers the member list frame.
			__mCNF103.SetValue (global::Xamarin.Forms.Grid.RowProperty, 2);
			__mCNF103.SetValue (global::Xamarin.Forms.Grid.ColumnProperty, 1);
			__mCNF103.SetValue (global::Xamarin.Forms.Grid.ColumnSpanProperty, 2);
			__mCNF103.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0, 0, 0, 0));
			__mCNF103.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, new global::Xamarin.Forms.Color(0.04313725605607033, 0.0784313753247261, 0.1411764770746231, 1));
			__mCNF103.SetValue (global::Xamarin.Forms.Frame.OutlineColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF103.SetValue (global::Xamarin.Forms.Frame.HasShadowProperty, false);
			__mCNF103.SetValue (global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness (0, 5, 0, 0));
			// The request list has no ItemTapped handler. Any interaction with request rows has to
			// come from controls inside its template.
			__mCNF99.SetValue (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.Transparent);
			__mCNF99.SetValue (global::Xamarin.Forms.ListView.SeparatorVisibilityProperty, global::Xamarin.Forms.SeparatorVisibility.None);
			__mCNF99.SetValue (global::Xamarin.Forms.ListView.HasUnevenRowsProperty, true);
			((global::Xamarin.Forms.Internals.IDataTemplate)__mCNF98).LoadTemplate =
						new global::System.Func<object> (new ClubMemberList.MemberRequestRowTemplate {parentValues = new object[]{__mCNF98,__mCNF99,__mCNF103,__mCNF104,__mCNF105,__mCNF106, __mCNF107, __mCNF108, __mCNF109}, root = __mCNF109}.LoadDataTemplate);
			// Same template arrangement as the member list, using MemberRequestRowTemplate with
			// its own nine-entry ancestor chain.
			__mCNF99.SetValue(global::Xamarin.Forms.ItemsView<global::Xamarin.Forms.Cell>.ItemTemplateProperty, __mCNF98);
			__mCNF103.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, __mCNF99);
			// The request frame is the last child of the card's inner grid, which puts it at the
			// top of the drawing order for row 2.
			__mCNF104.Children.Add (__mCNF103);
			// The inner grid becomes the card frame's content, and the card is added to the
			// outermost grid's centre cell after the rounded background box.
			__mCNF105.SetValue (global::Xamarin.Forms.ContentView.ContentProperty, __mCNF104);
			__mCNF106.Children.Add (__mCNF105);
			((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)__mCNF107.Children).Add (__mCNF106);
			// The RelativeLayout is wrapped in a ScrollView, so content taller than the screen can
			// scroll.
			__mCNF108.Content = __mCNF107;
			// Setting the page content last attaches the fully built tree in one step.
			__mCNF109.SetValue (global::Xamarin.Forms.ContentPage.ContentProperty, __mCNF108);
		}
	}
}
