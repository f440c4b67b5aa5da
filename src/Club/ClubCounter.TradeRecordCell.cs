/*
 * Builds one list row for the ClubCounter popup. It returns a ViewCell that wraps a ClubListFrame,
 * which hosts a four-column, three-row Grid. The grid holds labels bound to NickName, Naration,
 * Amount and CreditTransDate, plus a fixed image. LoadDataTemplate creates every object first,
 * registers them all in one shared name scope, sets properties and bindings child by child, and
 * only at the end nests grid into frame and frame into cell. Markup values such as static
 * resources and font sizes are resolved through service providers. Each provider chains the row's
 * own elements in front of the ancestor objects held in parentValues, so parentValues must be
 * assigned before the method runs.
 */
#pragma warning disable 1591

namespace Garmerel.Views.Club {
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\Club\\ClubCounter.xaml")]
	public partial class ClubCounter : global::Rg.Plugins.Popup.Pages.PopupPage {
		/// <summary>
		/// Row factory holding the ancestor chain it needs. Each LoadDataTemplate call builds a
		/// fresh, independent view tree, so no two rows share views.
		/// </summary>
		private sealed class TradeRecordRowTemplate
		{
			/// <summary>
			/// Ancestor objects, innermost first. Each provider array copies them after the row's
			/// own elements, so resource lookups can climb from the row up to the page. It must be
			/// non-null, because its Length is read unguarded when the first provider array is
			/// built.
			/// </summary>
			internal object[] parentValues;
			/// <summary>
			/// Returns the finished ViewCell typed as object. Nothing is bound to data yet: the
			/// bindings resolve once whoever owns the cell sets its BindingContext to an item with
			/// the bound properties.
			/// </summary>
			internal object LoadDataTemplate()
			{
				// Every object is created up front so that later provider arrays can reference
				// grid, clubListFrame and viewCell as ancestors before those are wired together.
				var colDef0 = new global::Xamarin.Forms.ColumnDefinition();
				var colDef1 = new global::Xamarin.Forms.ColumnDefinition();
				var colDef2 = new global::Xamarin.Forms.ColumnDefinition();
				var colDef3 = new global::Xamarin.Forms.ColumnDefinition();
				var rowDef0 = new global::Xamarin.Forms.RowDefinition();
				var rowDef1 = new global::Xamarin.Forms.RowDefinition();
				var rowDef2 = new global::Xamarin.Forms.RowDefinition();
				// These four binding extensions, bindBase through bindBase3, are kept as objects
				// rather than inlined. The two that take a converter appear as the innermost
				// target in their resource provider arrays.
				var bindBase = new global::Xamarin.Forms.Xaml.BindingExtension();
				var bindBase1 = new global::Xamarin.Forms.Xaml.BindingExtension();
				var resource = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
				var bindBase2 = new global::Xamarin.Forms.Xaml.BindingExtension();
				var resource1 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
				var bindBase3 = new global::Xamarin.Forms.Xaml.BindingExtension();
				var label = new global::Xamarin.Forms.Label();
				var label1 = new global::Xamarin.Forms.Label();
				var image = new global::Xamarin.Forms.Image();
				var label2 = new global::Xamarin.Forms.Label();
				var label3 = new global::Xamarin.Forms.Label();
				var grid = new global::Xamarin.Forms.Grid();
				var clubListFrame = new global::Garmerel.NativeControls.ClubListFrame();
				var viewCell = new global::Xamarin.Forms.ViewCell();
				// A new NameScope is created per call and shared by every element in this row, so
				// each cell gets its own scope, separate from the page's.
				var nameScope = new global::Xamarin.Forms.Internals.NameScope();
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)viewCell, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)clubListFrame, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)grid, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)colDef0, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)colDef1, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)colDef2, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)colDef3, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)rowDef0, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)rowDef1, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)rowDef2, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)label, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)label1, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)image, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)label2, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				global::Xamarin.Forms.Internals.NameScope.SetNameScope((global::Xamarin.Forms.BindableObject)label3, (global::Xamarin.Forms.Internals.INameScope)nameScope);
				// No rounding and no inner padding. The 4-unit margin on left, right and bottom,
				// with none on top, leaves a 4-unit gap under each row and at its sides.
				clubListFrame.SetValue(global::Xamarin.Forms.Frame.CornerRadiusProperty, 0f);
				clubListFrame.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0));
				clubListFrame.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(4, 0, 4, 4));
				clubListFrame.BgPlain = true;
				// Explicit zero padding keeps the grid flush with the frame, so the column and row
				// sizes below are measured against the full frame width.
				grid.SetValue(global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 0));
				// The star weights 3, 59, 36 and 2 add up to 100, so the columns take those
				// percentages of the width. On a 400-unit-wide grid they come out at 12, 236, 144
				// and 8 units. Columns 0 and 3 hold nothing and act as side gutters.
				colDef0.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("3*"));
				((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(colDef0);
				colDef1.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("59*"));
				((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(colDef1);
				colDef2.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("36*"));
				((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(colDef2);
				colDef3.SetValue(global::Xamarin.Forms.ColumnDefinition.WidthProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("2*"));
				((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.ColumnDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.ColumnDefinitionsProperty)).Add(colDef3);
				// Rows are absolute sizes: 2, then 40, then 2, giving a 44-unit row height. All
				// content is placed in row 1, and only the date label reaches into row 2.
				rowDef0.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("2"));
				((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add(rowDef0);
				rowDef1.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("40"));
				((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add(rowDef1);
				rowDef2.SetValue(global::Xamarin.Forms.RowDefinition.HeightProperty, new global::Xamarin.Forms.GridLengthTypeConverter().ConvertFromInvariantString("2"));
				((global::Xamarin.Forms.DefinitionCollection<global::Xamarin.Forms.RowDefinition>)grid.GetValue(global::Xamarin.Forms.Grid.RowDefinitionsProperty)).Add(rowDef2);
				// label and label1 share row 1, column 1 and overlap. They are kept apart only by
				// vertical text alignment: Start here, End for label1.
				label.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
				label.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
				bindBase.Path = "NickName";
				// The extension only carries a Path, so it needs no service provider and receives
				// null.
				global::Xamarin.Forms.BindingBase bind = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindBase).ProvideValue(null);
				label.SetBinding(global::Xamarin.Forms.Label.TextProperty, bind);
				label.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				label.SetValue(global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("Start"));
				// The font is parsed from the string 18 by FontTypeConverter. The other labels
				// instead use FontSizeConverter with a service provider.
				label.SetValue(global::Xamarin.Forms.Label.FontProperty, new global::Xamarin.Forms.FontTypeConverter().ConvertFromInvariantString("18"));
				// A -3 top margin lifts the name text 3 units upward within row 1.
				label.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, -3, 0, 0));
				((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)grid.Children).Add(label);
				label1.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
				label1.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 1);
				// Binds to the property spelled Naration on the row's binding context. The name
				// must match that property exactly or the label stays empty.
				bindBase1.Path = "Naration";
				global::Xamarin.Forms.BindingBase bind1 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindBase1).ProvideValue(null);
				label1.SetBinding(global::Xamarin.Forms.Label.TextProperty, bind1);
				// Color built from red, green, blue and alpha components. label3 uses the same
				// value, so the two secondary texts match.
				label1.SetValue(global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(0.6784313917160034, 0.686274528503418, 0.6823529601097107, 1));
				// Local aliases for the font-size conversion below. The converter gets label1 as
				// target and FontSizeProperty as the property.
				global::Xamarin.Forms.Label label4 = label1;
				global::Xamarin.Forms.BindableProperty fontSizeProperty = global::Xamarin.Forms.Label.FontSizeProperty;
				var converter = new global::Xamarin.Forms.FontSizeConverter();
				var value = "10";
				// The provider gives the converter three services: the value target with its
				// ancestor chain, a type resolver for prefixed names, and position info for error
				// messages.
				var xamlServiceProvider0 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider1 = xamlServiceProvider0;
				var xamlServiceProvider2 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
				int len;
				// Builds the array with the row's own chain first, then parentValues. For example,
				// if parentValues holds 3 objects, the array has 7. Slots 0 to 3 get label1, grid,
				// clubListFrame and viewCell, and slots 4 to 6 get the copied ancestors.
				var xamlServiceProvider3 = new object[(len = parentValues.Length) + 4];
				System.Array.Copy((System.Array)parentValues, 0, (System.Array)xamlServiceProvider3, 4, len);
				xamlServiceProvider3[0] = label1;
				xamlServiceProvider3[1] = grid;
				xamlServiceProvider3[2] = clubListFrame;
				xamlServiceProvider3[3] = viewCell;
				// Registers the target chain with FontSizeProperty as the property being set, so
				// the converter knows which object and property it is converting for.
				xamlServiceProvider1.Add(xamlServiceProvider2, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(xamlServiceProvider3, (object)global::Xamarin.Forms.Label.FontSizeProperty));
				var xamlServiceProvider4 = xamlServiceProvider0;
				var xamlServiceProvider5 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				// Maps the same XAML prefixes to namespaces and assemblies. The identical mapping
				// is rebuilt for each of the four providers, so any prefix change has to be made
				// in all four.
				var xamlServiceProvider6 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				xamlServiceProvider6.Add("", "http://xamarin.com/schemas/2014/forms");
				xamlServiceProvider6.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				xamlServiceProvider6.Add("local", "clr-namespace:Garmerel.NativeControls");
				xamlServiceProvider6.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				xamlServiceProvider6.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				xamlServiceProvider6.Add("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				xamlServiceProvider6.Add("local1", "clr-namespace:Garmerel.UtilityClasses");
				xamlServiceProvider6.Add("EffectSubmit", "clr-namespace:Garmerel.Views.ActionButton");
				// Prefixed type names are resolved against the assembly that contains ClubCounter.
				xamlServiceProvider4.Add(xamlServiceProvider5, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xamlServiceProvider6, typeof(global::Garmerel.Views.Club.ClubCounter).Assembly));
				// This number pair is only position info handed to the converter, which uses it if
				// conversion fails. Layout does not depend on it.
				xamlServiceProvider0.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(353, 151)));
				label4.SetValue(fontSizeProperty, ((global::Xamarin.Forms.IExtendedTypeConverter)converter).ConvertFromInvariantString(value, xamlServiceProvider0));
				// End alignment puts this text at the bottom of row 1, beneath the NickName text
				// aligned at the top of the same cell.
				label1.SetValue(global::Xamarin.Forms.Label.VerticalTextAlignmentProperty, new global::Xamarin.Forms.TextAlignmentConverter().ConvertFromInvariantString("End"));
				((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)grid.Children).Add(label1);
				image.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
				image.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
				// The image sits in row 1, column 2, the same cell as the Amount label. The Amount
				// label is added to the grid after the image, so it draws on top of it.
				image.SetValue(global::Xamarin.Forms.Image.SourceProperty, new global::Xamarin.Forms.ImageSourceConverter().ConvertFromInvariantString("ControlField3"));
				image.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
				// Fill stretches the image to the cell's bounds without keeping its aspect ratio.
				image.SetValue(global::Xamarin.Forms.Image.AspectProperty, global::Xamarin.Forms.Aspect.Fill);
				// The same 0, -3, 0, 3 margin is later given to the Amount label, so the text and
				// the image occupy the same shifted area.
				image.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, -3, 0, 3));
				((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)grid.Children).Add(image);
				label2.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
				label2.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
				// The converter is fetched by key at build time. The lookup walks the provider's
				// target chain and its ancestors' resources. If no resource with this key is
				// found, ProvideValue fails and the row cannot be built.
				resource.Key = "doubleToStringConverter";
				global::Xamarin.Forms.Xaml.StaticResourceExtension staticResource = resource;
				var xamlServiceProvider7 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider8 = xamlServiceProvider7;
				var xamlServiceProvider9 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
				int len1;
				// The array gets 5 leading slots instead of 4, because the binding extension
				// bindBase2 is the innermost target, ahead of label2 and its ancestors.
				var xamlServiceProvider10 = new object[(len1 = parentValues.Length) + 5];
				System.Array.Copy((System.Array)parentValues, 0, (System.Array)xamlServiceProvider10, 5, len1);
				xamlServiceProvider10[0] = bindBase2;
				xamlServiceProvider10[1] = label2;
				xamlServiceProvider10[2] = grid;
				xamlServiceProvider10[3] = clubListFrame;
				xamlServiceProvider10[4] = viewCell;
				// The target property here is BindingExtension.Converter, obtained by reflection,
				// rather than a BindableProperty on the label.
				xamlServiceProvider8.Add(xamlServiceProvider9, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(xamlServiceProvider10, (object)global::System.Reflection.RuntimeReflectionExtensions.GetRuntimeProperty(typeof(global::Xamarin.Forms.Xaml.BindingExtension), "Converter")));
				var xamlServiceProvider11 = xamlServiceProvider7;
				var xamlServiceProvider12 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				var xamlServiceProvider13 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				xamlServiceProvider13.Add("", "http://xamarin.com/schemas/2014/forms");
				xamlServiceProvider13.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				xamlServiceProvider13.Add("local", "clr-namespace:Garmerel.NativeControls");
				xamlServiceProvider13.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				xamlServiceProvider13.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				xamlServiceProvider13.Add("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				xamlServiceProvider13.Add("local1", "clr-namespace:Garmerel.UtilityClasses");
				xamlServiceProvider13.Add("EffectSubmit", "clr-namespace:Garmerel.Views.ActionButton");
				xamlServiceProvider11.Add(xamlServiceProvider12, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xamlServiceProvider13, typeof(global::Garmerel.Views.Club.ClubCounter).Assembly));
				xamlServiceProvider7.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(356, 101)));
				object obj = ((global::Xamarin.Forms.Xaml.IMarkupExtension)staticResource).ProvideValue(xamlServiceProvider7);
				// The cast requires the resource to implement IValueConverter; any other resource
				// type throws here.
				bindBase2.Converter = (global::Xamarin.Forms.IValueConverter)obj;
				// The converter runs first and the format is applied to its result. If the
				// converter returns the number 12.5, the label shows 12.50. If it returns a
				// string, the F2 specifier has no effect.
				bindBase2.StringFormat = "{0:F2}";
				bindBase2.Path = "Amount";
				global::Xamarin.Forms.BindingBase bind2 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindBase2).ProvideValue(null);
				label2.SetBinding(global::Xamarin.Forms.Label.TextProperty, bind2);
				label2.SetValue(global::Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.White);
				// Centered on both axes in the image's cell, so the amount sits over the middle of
				// the image.
				label2.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				label2.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
				global::Xamarin.Forms.Label label5 = label2;
				global::Xamarin.Forms.BindableProperty fontSizeProperty1 = global::Xamarin.Forms.Label.FontSizeProperty;
				var converter1 = new global::Xamarin.Forms.FontSizeConverter();
				var value1 = "12";
				var xamlServiceProvider14 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider15 = xamlServiceProvider14;
				var xamlServiceProvider16 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
				int len2;
				// Same chain layout as the first font size: 4 own slots (label2, grid, frame,
				// cell), then parentValues copied from index 4.
				var xamlServiceProvider17 = new object[(len2 = parentValues.Length) + 4];
				System.Array.Copy((System.Array)parentValues, 0, (System.Array)xamlServiceProvider17, 4, len2);
				xamlServiceProvider17[0] = label2;
				xamlServiceProvider17[1] = grid;
				xamlServiceProvider17[2] = clubListFrame;
				xamlServiceProvider17[3] = viewCell;
				xamlServiceProvider15.Add(xamlServiceProvider16, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(xamlServiceProvider17, (object)global::Xamarin.Forms.Label.FontSizeProperty));
				var xamlServiceProvider18 = xamlServiceProvider14;
				var xamlServiceProvider19 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				var xamlServiceProvider20 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				xamlServiceProvider20.Add("", "http://xamarin.com/schemas/2014/forms");
				xamlServiceProvider20.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				xamlServiceProvider20.Add("local", "clr-namespace:Garmerel.NativeControls");
				xamlServiceProvider20.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				xamlServiceProvider20.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				xamlServiceProvider20.Add("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				xamlServiceProvider20.Add("local1", "clr-namespace:Garmerel.UtilityClasses");
				xamlServiceProvider20.Add("EffectSubmit", "clr-namespace:Garmerel.Views.ActionButton");
				xamlServiceProvider18.Add(xamlServiceProvider19, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xamlServiceProvider20, typeof(global::Garmerel.Views.Club.ClubCounter).Assembly));
				xamlServiceProvider14.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(356, 268)));
				// Size 12 makes the amount larger than the two size-10 secondary labels.
				label5.SetValue(fontSizeProperty1, ((global::Xamarin.Forms.IExtendedTypeConverter)converter1).ConvertFromInvariantString(value1, xamlServiceProvider14));
				label2.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, -3, 0, 3));
				((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)grid.Children).Add(label2);
				// Spans rows 1 and 2 (40 + 2 = 42 units) in column 2. Aligned End on both axes
				// with a 3-unit bottom margin, so the date sits at the lower right of the amount
				// column and overlaps the image area.
				label3.SetValue(global::Xamarin.Forms.Grid.RowProperty, 1);
				label3.SetValue(global::Xamarin.Forms.Grid.RowSpanProperty, 2);
				label3.SetValue(global::Xamarin.Forms.Grid.ColumnProperty, 2);
				// Fetched the same way as the amount converter. If no resource with this key can
				// be found up the chain, the row fails to build.
				resource1.Key = "LocalDateTimeConverter";
				global::Xamarin.Forms.Xaml.StaticResourceExtension staticResource1 = resource1;
				var xamlServiceProvider21 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider22 = xamlServiceProvider21;
				var xamlServiceProvider23 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
				int len3;
				// Again 5 own slots, with bindBase3 innermost, because the target is the binding's
				// Converter property.
				var xamlServiceProvider24 = new object[(len3 = parentValues.Length) + 5];
				System.Array.Copy((System.Array)parentValues, 0, (System.Array)xamlServiceProvider24, 5, len3);
				xamlServiceProvider24[0] = bindBase3;
				xamlServiceProvider24[1] = label3;
				xamlServiceProvider24[2] = grid;
				xamlServiceProvider24[3] = clubListFrame;
				xamlServiceProvider24[4] = viewCell;
				xamlServiceProvider22.Add(xamlServiceProvider23, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(xamlServiceProvider24, (object)global::System.Reflection.RuntimeReflectionExtensions.GetRuntimeProperty(typeof(global::Xamarin.Forms.Xaml.BindingExtension), "Converter")));
				var xamlServiceProvider25 = xamlServiceProvider21;
				var xamlServiceProvider26 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				var xamlServiceProvider27 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				xamlServiceProvider27.Add("", "http://xamarin.com/schemas/2014/forms");
				xamlServiceProvider27.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				xamlServiceProvider27.Add("local", "clr-namespace:Garmerel.NativeControls");
				xamlServiceProvider27.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				xamlServiceProvider27.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				xamlServiceProvider27.Add("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				xamlServiceProvider27.Add("local1", "clr-namespace:Garmerel.UtilityClasses");
				xamlServiceProvider27.Add("EffectSubmit", "clr-namespace:Garmerel.Views.ActionButton");
				xamlServiceProvider25.Add(xamlServiceProvider26, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xamlServiceProvider27, typeof(global::Garmerel.Views.Club.ClubCounter).Assembly));
				xamlServiceProvider21.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(358, 122)));
				object obj1 = ((global::Xamarin.Forms.Xaml.IMarkupExtension)staticResource1).ProvideValue(xamlServiceProvider21);
				bindBase3.Converter = (global::Xamarin.Forms.IValueConverter)obj1;
				// No StringFormat is set, so the label shows the converter's output for
				// CreditTransDate as it is.
				bindBase3.Path = "CreditTransDate";
				global::Xamarin.Forms.BindingBase bind3 = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindBase3).ProvideValue(null);
				label3.SetBinding(global::Xamarin.Forms.Label.TextProperty, bind3);
				// Same secondary color as the Naration label.
				label3.SetValue(global::Xamarin.Forms.Label.TextColorProperty, new global::Xamarin.Forms.Color(0.6784313917160034, 0.686274528503418, 0.6823529601097107, 1));
				global::Xamarin.Forms.Label label6 = label3;
				global::Xamarin.Forms.BindableProperty fontSizeProperty2 = global::Xamarin.Forms.Label.FontSizeProperty;
				var converter2 = new global::Xamarin.Forms.FontSizeConverter();
				var value2 = "10";
				var xamlServiceProvider28 = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
				global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider xamlServiceProvider29 = xamlServiceProvider28;
				var xamlServiceProvider30 = typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget);
				int len4;
				var xamlServiceProvider31 = new object[(len4 = parentValues.Length) + 4];
				System.Array.Copy((System.Array)parentValues, 0, (System.Array)xamlServiceProvider31, 4, len4);
				xamlServiceProvider31[0] = label3;
				xamlServiceProvider31[1] = grid;
				xamlServiceProvider31[2] = clubListFrame;
				xamlServiceProvider31[3] = viewCell;
				xamlServiceProvider29.Add(xamlServiceProvider30, new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(xamlServiceProvider31, (object)global::Xamarin.Forms.Label.FontSizeProperty));
				var xamlServiceProvider32 = xamlServiceProvider28;
				var xamlServiceProvider33 = typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver);
				var xamlServiceProvider34 = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
				xamlServiceProvider34.Add("", "http://xamarin.com/schemas/2014/forms");
				xamlServiceProvider34.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
				xamlServiceProvider34.Add("local", "clr-namespace:Garmerel.NativeControls");
				xamlServiceProvider34.Add("pages", "clr-namespace:Rg.Plugins.Popup.Pages;assembly=Rg.Plugins.Popup");
				xamlServiceProvider34.Add("animations", "clr-namespace:Rg.Plugins.Popup.Animations;assembly=Rg.Plugins.Popup");
				xamlServiceProvider34.Add("abstractions", "clr-namespace:RoundedBoxView.Forms.Plugin.Abstractions;assembly=RoundedBoxView.Forms.Plugin.Abstractions");
				xamlServiceProvider34.Add("local1", "clr-namespace:Garmerel.UtilityClasses");
				xamlServiceProvider34.Add("EffectSubmit", "clr-namespace:Garmerel.Views.ActionButton");
				xamlServiceProvider32.Add(xamlServiceProvider33, new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(xamlServiceProvider34, typeof(global::Garmerel.Views.Club.ClubCounter).Assembly));
				xamlServiceProvider28.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(358, 225)));
				// Size 10 matches the Naration label.
				label6.SetValue(fontSizeProperty2, ((global::Xamarin.Forms.IExtendedTypeConverter)converter2).ConvertFromInvariantString(value2, xamlServiceProvider28));
				label3.SetValue(global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
				label3.SetValue(global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.End);
				// The 3-unit bottom margin keeps the date off the frame's lower edge, matching the
				// bottom margin of the image and the amount.
				label3.SetValue(global::Xamarin.Forms.View.MarginProperty, new global::Xamarin.Forms.Thickness(0, 0, 0, 3));
				((global::System.Collections.Generic.ICollection<global::Xamarin.Forms.View>)grid.Children).Add(label3);
				// Wiring happens only after all four children are in the grid. The grid becomes
				// the frame's content, then the frame becomes the cell's view.
				clubListFrame.SetValue(global::Xamarin.Forms.ContentView.ContentProperty, grid);
				viewCell.View = (global::Xamarin.Forms.View)clubListFrame;
				// A new cell is returned on every call. The caller owns it and supplies the
				// binding context that the four bindings read from.
				return viewCell;
			}
		}
	}
}
