// Stand-in for DLToolkit's FlowListView: a ListView whose rows hold FlowColumnCount items, each drawn from FlowColumnTemplate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using Xamarin.Forms;

namespace DLToolkit.Forms.Controls
{
    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowItemsSourceProperty =
            BindableProperty.Create(nameof(FlowItemsSource), typeof(IList), typeof(FlowListView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FlowListView)bindable).OnFlowItemsSourceChanged((IList)oldValue, (IList)newValue));

        public static readonly BindableProperty FlowColumnCountProperty =
            BindableProperty.Create(nameof(FlowColumnCount), typeof(int), typeof(FlowListView), 1,
                propertyChanged: (bindable, oldValue, newValue) => ((FlowListView)bindable).BuildRows());

        public static readonly BindableProperty FlowColumnTemplateProperty =
            BindableProperty.Create(nameof(FlowColumnTemplate), typeof(DataTemplate), typeof(FlowListView), null,
                propertyChanged: (bindable, oldValue, newValue) => ((FlowListView)bindable).BuildRows());

        /// <summary>
        /// Only stored in this stub: nothing here reads it, and rows are always built from every
        /// item in FlowItemsSource, whereas DLToolkit's FlowListView uses it with infinite loading
        /// to tell when all records are loaded.
        /// </summary>
        public static readonly BindableProperty FlowTotalRecordsProperty =
            BindableProperty.Create(nameof(FlowTotalRecords), typeof(int), typeof(FlowListView), 0);

        /// <summary>Raised with the tapped cell's own item (not the row).</summary>
        public event EventHandler<ItemTappedEventArgs> FlowItemTapped;

        public FlowListView()
        {
            ItemTemplate = new DataTemplate(() => new FlowRowCell(this));
        }

        public IList FlowItemsSource
        {
            get { return (IList)GetValue(FlowItemsSourceProperty); }
            set { SetValue(FlowItemsSourceProperty, value); }
        }

        public int FlowColumnCount
        {
            get { return (int)GetValue(FlowColumnCountProperty); }
            set { SetValue(FlowColumnCountProperty, value); }
        }

        public DataTemplate FlowColumnTemplate
        {
            get { return (DataTemplate)GetValue(FlowColumnTemplateProperty); }
            set { SetValue(FlowColumnTemplateProperty, value); }
        }

        public int FlowTotalRecords
        {
            get { return (int)GetValue(FlowTotalRecordsProperty); }
            set { SetValue(FlowTotalRecordsProperty, value); }
        }

        /// <summary>Scrolls to the row that holds the item; an item not in the list is ignored.</summary>
        public void FlowScrollTo(object item, ScrollToPosition position, bool animated = true)
        {
            if (ItemsSource is IEnumerable rows)
            {
                foreach (IList row in rows)
                {
                    if (row.Contains(item))
                    {
                        ScrollTo(row, position, animated);
                        return;
                    }
                }
            }
        }

        /// <summary>Raises FlowItemTapped for one cell's item; the device calls it for a tap on that cell.</summary>
        public void SendFlowItemTapped(object row, object item)
        {
            FlowItemTapped?.Invoke(this, new ItemTappedEventArgs(row, item));
        }

        void OnFlowItemsSourceChanged(IList oldValue, IList newValue)
        {
            if (oldValue is INotifyCollectionChanged oldObservable)
                oldObservable.CollectionChanged -= OnFlowItemsCollectionChanged;
            if (newValue is INotifyCollectionChanged newObservable)
                newObservable.CollectionChanged += OnFlowItemsCollectionChanged;
            BuildRows();
        }

        void OnFlowItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            BuildRows();
        }

        void BuildRows()
        {
            IList items = FlowItemsSource;
            if (items == null)
            {
                ItemsSource = null;
                return;
            }
            int columns = Math.Max(1, FlowColumnCount);
            var rows = new List<IList>();
            List<object> row = null;
            foreach (object item in items)
            {
                if (row == null || row.Count == columns)
                {
                    row = new List<object>(columns);
                    rows.Add(row);
                }
                row.Add(item);
            }
            ItemsSource = rows;
        }

        /// <summary>One row: a grid of FlowColumnCount columns, each cell made from FlowColumnTemplate with its item as BindingContext.</summary>
        class FlowRowCell : ViewCell
        {
            readonly FlowListView owner;

            public FlowRowCell(FlowListView owner)
            {
                this.owner = owner;
            }

            protected override void OnBindingContextChanged()
            {
                base.OnBindingContextChanged();
                var row = BindingContext as IList;
                var grid = new Grid { ColumnSpacing = 0, RowSpacing = 0 };
                int columns = Math.Max(1, owner.FlowColumnCount);
                for (int i = 0; i < columns; i++)
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                if (row != null && owner.FlowColumnTemplate != null)
                {
                    for (int i = 0; i < row.Count; i++)
                    {
                        object item = row[i];
                        DataTemplate template = owner.FlowColumnTemplate is DataTemplateSelector selector
                            ? selector.SelectTemplate(item, owner) : owner.FlowColumnTemplate;
                        object content = template.CreateContent();
                        View cell = content as View ?? (content as ViewCell)?.View;
                        if (cell == null)
                            continue;
                        cell.BindingContext = item;
                        var tap = new TapGestureRecognizer();
                        tap.Tapped += (sender, e) => owner.SendFlowItemTapped(row, item);
                        cell.GestureRecognizers.Add(tap);
                        Grid.SetColumn(cell, i);
                        grid.Children.Add(cell);
                    }
                }
                View = grid;
            }
        }
    }
}
