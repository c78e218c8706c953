/*
 * Shows a grey italic watermark over a ComboBox whenever it has no selected item, driven by the
 * attached Watermark property. Setting the property hooks the box's Loaded and SelectionChanged
 * events; each of these, and each change of the property, calls Update. Update removes any
 * watermark adorner from the box's adorner layer and adds a fresh one while SelectedItem is null.
 * The adorner draws one TextBlock stretched over the box and lets mouse input pass through.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Talvavio
{
    /// <summary>
    /// Attached Watermark: a grey text over a ComboBox while nothing is selected.
    /// </summary>
    public static class ComboBoxWatermark
    {
        /// <summary>
        /// The default is null, and every change runs OnWatermarkChanged, which casts the target to
        /// ComboBox.
        /// </summary>
        public static readonly DependencyProperty WatermarkProperty = DependencyProperty.RegisterAttached(
            "Watermark", typeof(object), typeof(ComboBoxWatermark), new PropertyMetadata(null, OnWatermarkChanged));

        public static object GetWatermark(DependencyObject element)
        {
            return element.GetValue(WatermarkProperty);
        }

        public static void SetWatermark(DependencyObject element, object value)
        {
            element.SetValue(WatermarkProperty, value);
        }

        private static void OnWatermarkChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var comboBox = (ComboBox)d;
            // The handlers are hooked only when the old value is null, so a change from one
            // non-null watermark to another keeps the handlers already attached.
            if (e.OldValue == null)
            {
                comboBox.Loaded += (sender, args) => Update(comboBox);
                comboBox.SelectionChanged += (sender, args) => Update(comboBox);
            }
            // Before the box is in a window, the layer is missing and Update returns; the Loaded
            // handler draws the watermark later.
            Update(comboBox);
        }

        private static void Update(ComboBox comboBox)
        {
            // The adorner layer exists only once the box is in a window.
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(comboBox);
            if (layer == null)
            {
                return;
            }
            // GetAdorners gives null when the box has no adorners, so an empty array stands in;
            // removing old watermarks keeps at most one.
            foreach (Adorner adorner in layer.GetAdorners(comboBox) ?? new Adorner[0])
            {
                if (adorner is WatermarkAdorner)
                {
                    layer.Remove(adorner);
                }
            }
            // The new adorner reads the current Watermark, so a changed text shows on the next
            // update.
            if (comboBox.SelectedItem == null)
            {
                layer.Add(new WatermarkAdorner(comboBox, GetWatermark(comboBox)));
            }
        }

        private class WatermarkAdorner : Adorner
        {
            private readonly TextBlock text;

            public WatermarkAdorner(UIElement element, object watermark) : base(element)
            {
                // Clicks pass through the watermark to the ComboBox under it.
                IsHitTestVisible = false;
                text = new TextBlock
                {
                    Text = watermark?.ToString(),
                    Foreground = Brushes.Gray,
                    FontStyle = FontStyles.Italic,
                    Margin = new Thickness(6, 0, 0, 0),
                    VerticalAlignment = VerticalAlignment.Center,
                };
                // The text joins the adorner's visual tree; VisualChildrenCount and GetVisualChild
                // report it as the one child.
                AddVisualChild(text);
            }

            protected override int VisualChildrenCount => 1;

            protected override Visual GetVisualChild(int index)
            {
                return text;
            }

            protected override Size MeasureOverride(Size constraint)
            {
                // The adorner takes the adorned box's full rendered size, so the text can be
                // centred over the whole box.
                text.Measure(AdornedElement.RenderSize);
                return AdornedElement.RenderSize;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                text.Arrange(new Rect(finalSize));
                return finalSize;
            }
        }
    }
}
