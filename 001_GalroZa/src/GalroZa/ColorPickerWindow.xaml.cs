/*
 * Shows a HandyControl color picker and writes each picked color into the app-wide resource
 * "ColorPickBox.Current", so anything reading that resource follows the selection.
 */
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using HandyControl.Controls;
using System;
using GalroZa.Supports.Basic;
using Window = HandyControl.Controls.Window;

namespace GalroZa {
    public partial class ColorPickerWindow:Window {
		private ColorPickerWindowContextData context;

		public ColorPickerWindow() {
			InitializeComponent();
		}

		void OnWidgetColorChanged(object s,RoutedEventArgs args) {
			// Each byte channel is scaled to 0–1 before Sensitive(), e.g. 128/255.0 ≈ 0.502.
			double R=(ColorPicker.SelectedBrush.Color.R/255.0).Sensitive();
			double G=(ColorPicker.SelectedBrush.Color.G/255.0).Sensitive();
			double B=(ColorPicker.SelectedBrush.Color.B/255.0).Sensitive();
			double A=(ColorPicker.SelectedBrush.Color.A/255.0).Sensitive();
			Color color=App.Current.Resources["ColorPickBox.Current"].As<Color>().With(R:R,G:G,B:B,A:A);
			// The new color is written back to the resource; changing only the local copy would
			// reach no reader.
			App.Current.Resources["ColorPickBox.Current"]=color;
		}
		public static void ShowSelf(System.Windows.Window owner) {
			// Show, not ShowDialog, so the owner stays usable.
			new ColorPickerWindow() { Owner=owner }.Show();
		}

		void Window_Loaded(object s,DependencyPropertyChangedEventArgs args) {
			ColorPicker.UsePropertyEditors();
		}
		void Window_Closing(object s,System.EventArgs args) {

		}
	}

	public class ColorPickerWindowContextData {
	}
}
