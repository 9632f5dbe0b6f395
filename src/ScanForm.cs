/*
 * Shows a scan-settings dialog whose controls are exposed through public properties, so outside
 * code can fill the lists and read the choices. When a language code is given, the constructor
 * switches the thread's UI culture before any captions are read, then replaces the designer
 * captions with localized ones. While the dialog is open, it bolds the checked mode button, snaps
 * the brightness slider to steps of five and shows that value as a grey swatch.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace PDFMover {
	public partial class ScanForm : Form {
		private static readonly string appName = Application.ProductName;
		public ScanForm(string languageCode) {
			if (!string.IsNullOrEmpty(languageCode)) {
				// GetString calls without a culture argument use this thread's UI culture. A null
				// or empty code keeps the designer captions and the default brightness label.
				Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(languageCode);
			}
			InitializeComponent();
			if (!string.IsNullOrEmpty(languageCode)) {
				SetTextFromResource();
			}
		}

		private void SetTextFromResource() {
			try {
				// If the resource set cannot be found, the catch below shows a message, and only
				// the captions assigned before the failure are changed.
				ResourceManager resourceManager = new("PDFMover.Languages.lng", typeof(PasswordForm).Assembly);
				// --- TextForForm ---
				Text = resourceManager.GetString("fS_ThisForm_Text");
				// --- Text ----------
				rbPreview.Text = resourceManager.GetString("fS_RBtnPreview_Text");
				rbBlackWhite.Text = resourceManager.GetString("fS_RBtnBlackWhite_Text");
				rbGrayscale.Text = resourceManager.GetString("fS_RBtnGrayscale_Text");
				rbColor.Text = resourceManager.GetString("fS_RBtnColor_Text");
				gbOCR.Text = resourceManager.GetString("fS_GroupBoxOCR_Text");
				gbSettings.Text = resourceManager.GetString("fS_GroupBoxSettings_Text");
				gbPapersize.Text = resourceManager.GetString("fS_GroupBoxPapersize_Text");
				btnCancel.Text = resourceManager.GetString("_ButtonCancel_Text");
				// Read here because the slider caption is built from this label when the form is
				// shown.
				lng_Brightness = resourceManager.GetString("lng_Brightness");
			} catch (MissingManifestResourceException) {
				MessageBox.Show($"Die Sprachdatei ist nicht aktuell oder fehlerhaft.\nEs wird empfohlen, PDFMover neu zu installieren.\nFühren Sie hierzu das Installationsprogramm aus.", appName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		public ComboBox Scanner { get => cbScanner; set => cbScanner = value; }
		public ComboBox Tesseract { get => cbTesseract; set => cbTesseract = value; }
		public ComboBox Papersize { get => cbPaperSize; set => cbPaperSize = value; }
		public RadioButton Preview { get => rbPreview; set => rbPreview = value; }
		public RadioButton BlackWhite { get => rbBlackWhite; set => rbBlackWhite = value; }
		public RadioButton Grayscale { get => rbGrayscale; set => rbGrayscale = value; }
		public RadioButton Color { get => rbColor; set => rbColor = value; }
		public RadioButton Res100 { get => rBtnRes100; set => rBtnRes100 = value; }
		public RadioButton Res150 { get => rBtnRes150; set => rBtnRes150 = value; }
		public RadioButton Res300 { get => rBtnRes300; set => rBtnRes300 = value; }
		public RadioButton Res600 { get => rBtnRes600; set => rBtnRes600 = value; }
		public TrackBar Brightness { get => trackBarBrightness; set => trackBarBrightness = value; }
		private string lng_Brightness = "Brightness";

		private void ScanForm_Shown(object sender, EventArgs e) {
			// Called once to build the caption and swatch from the slider's starting value. The
			// handler ignores both arguments.
			TrackBarBrightness_Scroll(null, null);
			// The designer sets the initial Checked state before wiring CheckedChanged, so the
			// starting button is bolded here instead.
			RadioButton radioButton = gbSettings.Controls.OfType<RadioButton>().FirstOrDefault(n => n.Checked);
			radioButton.Font = new Font(radioButton.Font.Name, radioButton.Font.Size, FontStyle.Bold);
			radioButton.Focus();
		}

		private void RB_CheckedChanged(object sender, EventArgs e) {
			RadioButton _radioButton = (RadioButton)sender;
			// The event fires for both the button that gains the check and the one that loses it,
			// so the old choice goes back to regular.
			if (_radioButton.Checked) {
				_radioButton.Font = new Font(_radioButton.Font.Name, _radioButton.Font.Size, FontStyle.Bold);
			} else {
				_radioButton.Font = new Font(_radioButton.Font.Name, _radioButton.Font.Size, FontStyle.Regular);
			}
		}

		private void TrackBarBrightness_Scroll(object sender, EventArgs e) {
			int brightnessValue = trackBarBrightness.Value;
			if (brightnessValue >= -100 && brightnessValue <= 100) {
				// Rounds to the nearest multiple of five, for example 12 becomes 10 and 13 becomes
				// 15.
				trackBarBrightness.Value = 5 * (int)Math.Round(Convert.ToDouble(brightnessValue) / 5);
				// The format turns 10 into "+ 10%", -25 into "- 25%" and 0 into "normal" with no
				// percent sign.
				gbBrightness.Text = $"{lng_Brightness} ({trackBarBrightness.Value.ToString("+ #;- #;normal")}{(trackBarBrightness.Value != 0 ? "%" : "")})";
				// Maps -100 to 0, 0 to 128 and 100 to 255.
				var rgb = (int)Math.Round(127.5 + trackBarBrightness.Value * 127.5 / 100);
				panelBrightness.BackColor = System.Drawing.Color.FromArgb(255, rgb, rgb, rgb);
			}
		}
		private void PanelBrightness_Click(object sender, EventArgs e) {
			trackBarBrightness.Value = 0;
			// Setting Value in code does not raise Scroll, so the handler is called to refresh the
			// caption and swatch.
			TrackBarBrightness_Scroll(null, null);
		}
	}
}
