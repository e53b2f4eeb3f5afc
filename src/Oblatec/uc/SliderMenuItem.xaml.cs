using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Oblatec.uc
{
    /// <summary>
    /// MenuItem با قابلیت نمایش اسلایدر
    /// </summary>
    public partial class SliderMenuItem : MenuItem
    {
        private Slider TrackSlider;
        private SortedDictionary<double, double> MarginSteps; 

        /// <summary>
        /// مقدار مربوط به تعداد تیک ها در به صورت وابستگی
        /// </summary>
        public static readonly DependencyProperty StepsProperty;

        /// <summary>
        /// مقدار مربوط به مقدار اسلایدر به صورت وابستگی
        /// </summary>
        public static readonly DependencyProperty ValueProperty;

        /// <summary>
        /// مقدار وابستگی مربوط به آیتم های جدا کننده
        /// </summary>
        public static readonly DependencyProperty SkipProperty;

        private EventHandler sliderValueChanged;

        public SliderMenuItem()
            : base()
        {
            MarginSteps = new SortedDictionary<double, double>();

            InitializeComponent();
        }

        public static int GetSteps(DependencyObject obj)
        {
            return (int)obj.GetValue(StepsProperty);
        }

        public static void SetSteps(DependencyObject obj, int value)
        {
            obj.SetValue(StepsProperty, value);
        }

        public double Value
        {
            get
            {
                return (double)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        public static double GetValue(DependencyObject obj)
        {
            return (double)obj.GetValue(ValueProperty);
        }

        public static void SetValue(DependencyObject obj, double value)
        {
            obj.SetValue(ValueProperty, value);
        }

        public static bool GetSkip(DependencyObject obj)
        {
            return (bool)obj.GetValue(SkipProperty);
        }

        public static void SetSkip(DependencyObject obj, bool value)
        {
            obj.SetValue(SkipProperty, value);
        }

        private static void ValuePropertyChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var item = (sender as SliderMenuItem);
            if (item != null)
            {
                // Every change to Value, from code, a click or binding, moves the slider to match.
                SelectMarginSteps(item, (double)e.NewValue);
            }
        }

        /// <summary>
        /// در هنگام تغییر مقدار مربوط به اسلایدر
        /// </summary>
        public event EventHandler SliderValueChanged
        {
            add
            {
                EventHandler handler;
                EventHandler handler2 = this.sliderValueChanged;
                do
                {
                    handler = handler2;
                    EventHandler handler3 = (EventHandler)Delegate.Combine(handler, value);
                    // Lock-free add: the new delegate is stored only if the field still holds the
                    // handler read before. Otherwise the loop retries with the newer handler.
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.sliderValueChanged, handler3, handler);
                }
                while (handler != handler2);
            }
            remove
            {
                EventHandler handler;
                EventHandler handler2 = this.sliderValueChanged;
                do
                {
                    handler = handler2;
                    // Same retry pattern as add, here removing the handler.
                    EventHandler handler3 = (EventHandler)Delegate.Remove(handler, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.sliderValueChanged, handler3, handler);
                }
                while (handler != handler2);
            }
        }

        private void TrackSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            ValueFromMargin(this, (double)e.NewValue);

            if (sliderValueChanged != null)
            {
                // The sender is the current Value truncated to an int, not this control.
                sliderValueChanged((int)Value, EventArgs.Empty);
            }
        }

        private static void SelectMarginSteps(object sender, double newMargin)
        {
            var item = (SliderMenuItem) sender;
            var sortedKeys = new double[item.MarginSteps.Keys.Count];
            item.MarginSteps.Keys.CopyTo(sortedKeys, 0);

            if (item.MarginSteps.ContainsValue(newMargin))
            {
                //اسلایدر به خاطر اینکه ممکن است چند مقدار یکسان داشته باشد به صورت مستقیم نمی تواند مقدار جدید را تنظیم کند و مقدار قبلی همچنان باقی می ماند
                //به همین خاطر در صورت وجود چند مقدار برابر به دنبال اولین ایندکس می گردیم تا اسلایدر در حرکت بعدی خود جابجا شود
                //این مشکل زمانی به وجود می آمد که آیتم منو فاصله بین دو منو را نداشته باشد
                foreach (var key in item.MarginSteps.Keys)
                {
                    if (item.MarginSteps[key] == newMargin)
                    {
                        item.TrackSlider.Value = key;

                        break;
                    }
                }
            }
            else
            {
                // Starting at 1 lets each pass compare neighbouring ticks index - 1 and index.
                for (int index = 1; index < item.MarginSteps.Count; index++)
                {
                    var keyMin = sortedKeys[index - 1];

                    var keyMax = sortedKeys[index];

                    var marginMin = item.MarginSteps[keyMin];

                    var marginMax = item.MarginSteps[keyMax];

                    if (newMargin > marginMin && newMargin < marginMax)
                    {
                        var rangeProgress = marginMax - marginMin;

                        var normalizeCurrent = (newMargin - marginMin) / rangeProgress;
                        var normalizeMax = (keyMax - keyMin);

                        // The inverse of ValueFromMargin: it maps a Value lying between two item
                        // values back to a slider position. For example, with item values 1 and 5
                        // at ticks 0 and 1000, a Value of 2 gives 0.25 * 1000 + 0 = 250. A Value
                        // outside every pair of neighbouring item values leaves the slider where
                        // it is.
                        var sliderValue = (normalizeCurrent * normalizeMax) + keyMin;

                        item.TrackSlider.Value = sliderValue;
                    }
                }
            }
        }

        private static void ValueFromMargin(object sender,double value)
        {
            var item = (SliderMenuItem)sender;

            if (item.MarginSteps.ContainsKey(value))
            {
                item.Value = item.MarginSteps[value];
                return;
            }

            var sortedKeys = new double[item.MarginSteps.Keys.Count];
            item.MarginSteps.Keys.CopyTo(sortedKeys, 0);

            // When the key is absent, BinarySearch returns the complement of the insertion point,
            // so key1 and key2 are the ticks just below and just above the value. The value must
            // lie strictly inside the first and last tick, or index - 1 or index falls outside the
            // array.
            var index = Array.BinarySearch(sortedKeys, value);
            index = ~index;

            var key1 = sortedKeys[index - 1];
            var key2 = sortedKeys[index];
            var entireProgress = (key2 - key1);

            var margin1 = item.MarginSteps[key1];
            var margin2 = item.MarginSteps[key2];

            var marginProgress = margin2 - margin1;

            var normalizeValue = (value - key1) * marginProgress;
            // Linear interpolation from slider position to item value. For example, with ticks 0
            // and 1000 carrying values 1 and 5, a slider value of 250 gives 1 + 250 * 4 / 1000 =
            // 2.
            var newMargin = (normalizeValue / entireProgress) + margin1;

            item.Value = newMargin;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The control template must contain a Slider named TrackSlider, or the control throws.
            TrackSlider = this.Template.FindName("TrackSlider", this) as Slider;

            if (TrackSlider == null)
            {
                throw new InvalidOperationException("TrackSlider template Part not found!");
            }

            TrackSlider.ValueChanged += TrackSlider_ValueChanged;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            Size returnBounds = base.ArrangeOverride(arrangeBounds);

            FrameworkElement firstItem = null;
            FrameworkElement lastItem = null;

            for (int itemID = 0; itemID < base.Items.Count; itemID++)
            {
                var menuItem = base.Items[itemID] as FrameworkElement;

                // Any later unskipped item whose Value is at least the first unskipped item's Value
                // can become lastItem.
                if (firstItem != null && !(bool)menuItem.GetValue(SkipProperty) && (double)menuItem.GetValue(ValueProperty) >= (double)firstItem.GetValue(ValueProperty))
                {
                    lastItem = menuItem;
                }

                if ((bool)menuItem.GetValue(SkipProperty))
                {
                    continue;
                }

                if (firstItem == null)
                {
                    firstItem = menuItem;
                }
            }

            // With only one usable item, the first and last centres are the same item.
            if (lastItem == null)
            {
                lastItem = firstItem;
            }

            // No usable item was found, so no slider layout is done.
            if (lastItem == null)
            {
                return (returnBounds);
            }

            var menuItemBounds = LayoutInformation.GetLayoutSlot(firstItem);

            var topMargin = menuItemBounds.Top + 5.5;

            var firstCenter = menuItemBounds.Top + menuItemBounds.Height / 2d;

            menuItemBounds = LayoutInformation.GetLayoutSlot(lastItem);

            var botMargin = returnBounds.Height - menuItemBounds.Bottom + 5.5;

            var lastCenter = menuItemBounds.Top + menuItemBounds.Height / 2d;

            // The slider's top and bottom insets follow the layout slots of the first and last
            // items, so its track runs alongside them.
            TrackSlider.Margin = new Thickness(0, topMargin, 0, botMargin);

            // Every pass builds the ticks and their values afresh from the current layout.
            TrackSlider.Ticks.Clear();
            MarginSteps.Clear();

            for (int itemID = 0; itemID < base.Items.Count; itemID++)
            {
                var menuItem = base.Items[itemID] as FrameworkElement;

                if (menuItem is MenuItem)
                {
                    // Removed first, so the handler stays subscribed once however many passes run.
                    ((MenuItem)menuItem).Click -= MenuItem_Click;
                    ((MenuItem)menuItem).Click += MenuItem_Click;
                }

                if ((bool)menuItem.GetValue(SkipProperty))
                {
                    continue;
                }

                var itemBounds = LayoutInformation.GetLayoutSlot(menuItem);

                var count = (int)menuItem.GetValue(StepsProperty);

                // An item with Steps below 1 gets no tick and has no entry in MarginSteps.
                if (count < 1)
                {
                    continue;
                }

                // Maps the item's centre onto a 0 to 1000 slider scale, where the first item's
                // centre is 0 and the last item's centre is 1000. For example, with firstCenter
                // 20, lastCenter 120 and an item whose slot spans 60 to 80, the tick is 1000 * (60
                // - 20 + 10) / 100 = 500. A single usable item has its tick at 0.
                var tick = lastCenter == firstCenter ? 0d : 1000d * (itemBounds.Top - firstCenter + itemBounds.Height / 2d) / (lastCenter - firstCenter);

                if (TrackSlider.Ticks.Count > 0)
                {
                    var offset = TrackSlider.Ticks[TrackSlider.Ticks.Count - 1];

                    // Splits the gap between the previous tick and this item's tick into Steps
                    // equal parts. For example, with offset 0, tick 300 and count 3, the loop adds
                    // 100 and 200, and the Add after the loop then adds 300. A count of 1 adds no
                    // ticks in between.
                    var divide = (tick - offset) / count;

                    for (var step = 1; step < count; step++)
                    {
                        TrackSlider.Ticks.Add(offset + (step * divide));
                    }
                }

                TrackSlider.Ticks.Add(tick);

                // Each item's tick is the key and its Value is the value. Because the dictionary
                // is sorted, the keys come out in ascending slider order, which the interpolation
                // and binary search rely on.
                MarginSteps[tick] = (double)menuItem.GetValue(ValueProperty);
            }

            // Moves the slider to the current Value after the ticks and MarginSteps have been
            // rebuilt.
            SelectMarginSteps(this, this.Value);
            return (returnBounds);
        }

        private void MenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The clicked sub-item's attached Value becomes this control's Value.
            this.Value =  (double)((DependencyObject)sender).GetValue(ValueProperty);
        }

        static SliderMenuItem()
        {
            // Value defaults to 1.0, Skip to false and Steps to 1, so by default each item gets
            // one tick with nothing in between.
            ValueProperty = DependencyProperty.RegisterAttached("Value", typeof(double), typeof(SliderMenuItem), new UIPropertyMetadata(1.0, ValuePropertyChanged));
            SkipProperty = DependencyProperty.RegisterAttached("Skip", typeof(bool), typeof(SliderMenuItem), new UIPropertyMetadata(false));
            StepsProperty = DependencyProperty.RegisterAttached("Steps", typeof(int), typeof(SliderMenuItem), new UIPropertyMetadata(1));
        }
    }
}
