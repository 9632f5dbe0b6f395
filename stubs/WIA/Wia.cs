// Stand-in for the WIA Automation library (wiaaut.dll, namespace WIA): the members PDFMover calls.
// One scanner device with a document feeder: it hands over the page images (png, jpg, tif, bmp) of the folder that the
// environment variable WIA_SCANNER_FOLDER names, in name order, one page per Transfer, then reports an empty feeder.
// Without that folder there is no device. A page image without a resolution counts as scanned at 300 dpi. Each page is
// scaled to the item's resolution, brightened or darkened and turned into colour, grey or black and white (Leptonica).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WIA
{
    public enum WiaDeviceType { UnspecifiedDeviceType = 0, ScannerDeviceType = 1, CameraDeviceType = 2, VideoDeviceType = 3 }
    public enum WiaImageIntent { UnspecifiedIntent = 0, ColorIntent = 1, GrayscaleIntent = 2, TextIntent = 4 }
    public enum WiaImageBias { MinimizeSize = 65536, MaximizeQuality = 131072 }

    public static class FormatID
    {
        public const string wiaFormatBMP = "{B96B3CAB-0728-11D3-9D7B-0000F81EF32E}";
        public const string wiaFormatPNG = "{B96B3CAF-0728-11D3-9D7B-0000F81EF32E}";
        public const string wiaFormatJPEG = "{B96B3CAE-0728-11D3-9D7B-0000F81EF32E}";
        public const string wiaFormatTIFF = "{B96B3CB1-0728-11D3-9D7B-0000F81EF32E}";
    }

    public class DeviceManager
    {
        public DeviceInfos DeviceInfos { get; } = new();
    }

    public class DeviceInfos : IEnumerable
    {
        private readonly List<DeviceInfo> infos = new();

        internal DeviceInfos()
        {
            string folder = Environment.GetEnvironmentVariable("WIA_SCANNER_FOLDER");
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder)) infos.Add(new DeviceInfo(folder));
        }

        public int Count => infos.Count;
        public IEnumerator GetEnumerator() => infos.GetEnumerator();
    }

    public class DeviceInfo
    {
        internal readonly string Folder;

        internal DeviceInfo(string folder)
        {
            Folder = Path.GetFullPath(folder);
            Properties = new Properties(new Property(2, "Unique Device ID", DeviceID), new Property(7, "Name", "Folder Scanner (" + Path.GetFileName(Folder) + ")"));
        }

        public string DeviceID => "{6BDD1FC6-810F-11D0-BEC7-08002BE2092F}\\" + Folder;
        public WiaDeviceType Type => WiaDeviceType.ScannerDeviceType;
        public Properties Properties { get; }
        public Device Connect() => new(this);
    }

    public class Device
    {
        internal Device(DeviceInfo info)
        {
            DeviceID = info.DeviceID;
            // 3088 Document Handling Select: 1 = feeder
            Properties = new Properties(info.Properties.Cast<Property>().Append(new Property(3088, "Document Handling Select", 1)).ToArray());
            string[] pages = Directory.GetFiles(info.Folder).Where(file => new[] { ".png", ".jpg", ".jpeg", ".tif", ".tiff", ".bmp" }
                .Contains(Path.GetExtension(file).ToLowerInvariant())).OrderBy(file => file, StringComparer.Ordinal).ToArray();
            Items = new Items(new Item(new Queue<string>(pages)));
        }

        public string DeviceID { get; }
        public Properties Properties { get; }
        public Items Items { get; }
    }

    public class Items : IEnumerable
    {
        private readonly Item[] items;
        internal Items(params Item[] items) => this.items = items;
        public int Count => items.Length;
        public Item this[int Index] => items[Index - 1];
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class Item
    {
        private readonly Queue<string> feeder;

        internal Item(Queue<string> pages)
        {
            feeder = pages;
            Properties = new Properties(new Property(6146, "Current Intent", (int)WiaImageIntent.ColorIntent),
                new Property(6147, "Horizontal Resolution", 150), new Property(6148, "Vertical Resolution", 150),
                new Property(6154, "Brightness", 0) { SubTypeMin = -1000, SubTypeMax = 1000 });
        }

        public string ItemID => "0001\\Root\\Feeder";
        public Properties Properties { get; }

        /// <summary>Scans the next page of the feeder into an image of the given format.</summary>
        public object Transfer(string FormatID = WIA.FormatID.wiaFormatBMP)
        {
            if (feeder.Count == 0) throw new COMException("There are no documents in the document feeder.", unchecked((int)0x80210003));
            int Value(int id) => Convert.ToInt32(Properties.get_Item(id).get_Value());
            return new ImageFile(Lept.Scan(feeder.Dequeue(), Value(6147), Value(6148), Value(6154), (WiaImageIntent)Value(6146), FormatID), FormatID);
        }
    }

    public class Properties : IEnumerable
    {
        private readonly Property[] properties;
        internal Properties(params Property[] properties) => this.properties = properties;
        public int Count => properties.Length;

        /// <summary>A property by its id (number or digits) or its name.</summary>
        public Property get_Item(ref object Index) => get_Item(Index);

        internal Property get_Item(object index) => properties.FirstOrDefault(p => p.PropertyID.ToString() == index?.ToString() || p.Name == index as string)
            ?? throw new COMException("The property does not exist.", unchecked((int)0x80070490));

        public IEnumerator GetEnumerator() => properties.GetEnumerator();
    }

    public class Property
    {
        private object value;

        internal Property(int id, string name, object value)
        {
            PropertyID = id;
            Name = name;
            this.value = value;
        }

        public int PropertyID { get; }
        public string Name { get; }
        public int SubTypeMin { get; internal set; }
        public int SubTypeMax { get; internal set; }
        public object get_Value() => value;

        public void set_Value(ref object pvResult)
        {
            // Only a range is checked, and only on a property that was given one, so the device's
            // ID and name can be overwritten here. WIA refuses to set a read-only property.
            if (SubTypeMax > SubTypeMin && (Convert.ToInt32(pvResult) < SubTypeMin || Convert.ToInt32(pvResult) > SubTypeMax))
                throw new COMException("The value is out of range.", unchecked((int)0x80070057));
            value = value is int ? Convert.ToInt32(pvResult) : pvResult;
        }
    }

    public class Vector
    {
        private readonly byte[] data;
        internal Vector(byte[] data) => this.data = data;
        public object get_BinaryData() => data;
    }

    /// <summary>An image in a file format; a TIFF may hold several frames (pages).</summary>
    public class ImageFile
    {
        internal readonly List<byte[]> Frames = new();

        internal ImageFile(byte[] data, string formatID)
        {
            Frames.Add(data);
            FormatID = formatID;
        }

        public string FormatID { get; }
        public int FrameCount => Frames.Count;
        public string FileExtension => FormatID switch { WIA.FormatID.wiaFormatPNG => "png", WIA.FormatID.wiaFormatJPEG => "jpg", WIA.FormatID.wiaFormatTIFF => "tif", _ => "bmp" };
        /// <summary>
        /// For an image with several frames this gives only the first page's bytes. WIA's FileData
        /// holds the whole file with every frame.
        /// </summary>
        public Vector FileData => new(Frames[0]);

        public void SaveFile(string Filename)
        {
            if (File.Exists(Filename)) throw new COMException("The file exists.", unchecked((int)0x80070050));
            if (Frames.Count == 1) File.WriteAllBytes(Filename, Frames[0]);
            else for (int i = 0; i < Frames.Count; i++) Lept.WriteTiffFrame(Filename, Frames[i], i > 0);
        }
    }

    /// <summary>Image filters; here only "Frame", which adds its ImageFile as further frames of a TIFF.</summary>
    public class ImageProcess
    {
        public FilterInfos FilterInfos { get; } = new();
        public Filters Filters { get; } = new();

        public ImageFile Apply(ImageFile Source)
        {
            foreach (Filter filter in Filters)
            {
                if (filter.Properties.get_Item("ImageFile").get_Value() is not ImageFile frame || Source.FormatID != WIA.FormatID.wiaFormatTIFF || frame.FormatID != Source.FormatID)
                    throw new COMException("Frames can only be added to TIFF images.", unchecked((int)0x80070057));
                ImageFile result = new(Source.Frames[0], Source.FormatID);
                result.Frames.AddRange(Source.Frames.Skip(1).Concat(frame.Frames));
                Source = result;
            }
            return Source;
        }
    }

    public class FilterInfos
    {
        /// <summary>
        /// Only the Frame filter is known here. WIA also offers filters such as RotateFlip, Crop
        /// and Scale, which throw in this stub.
        /// </summary>
        public FilterInfo get_Item(ref object Index) => (Index as string) == "Frame" ? new FilterInfo() : throw new COMException("Unknown filter.", unchecked((int)0x80070490));
    }

    public class FilterInfo
    {
        public string Name => "Frame";
        public string FilterID => "{D4D4C61E-C2B9-4F07-A1C5-0F2B6A2F2BDE}";
    }

    public class Filters : IEnumerable
    {
        private readonly List<Filter> filters = new();
        public int Count => filters.Count;
        public Filter this[int Index] => filters[Index - 1];
        /// <summary>
        /// FilterID is ignored, so every added filter acts as a Frame filter. WIA adds the filter
        /// that the id names.
        /// </summary>
        public void Add(string FilterID, int Index = 0) => filters.Insert(Index > 0 ? Index - 1 : filters.Count, new Filter());
        public IEnumerator GetEnumerator() => filters.GetEnumerator();
    }

    public class Filter
    {
        public Properties Properties { get; } = new(new Property(0, "ImageFile", null), new Property(0, "FrameIndex", 0));
    }

    /// <summary>The dialogs of WIA; ShowSelectItems shows the scanner's own settings (intent, resolution).</summary>
    public class CommonDialog
    {
        public Items ShowSelectItems(Device Device, WiaImageIntent Intent = WiaImageIntent.UnspecifiedIntent, WiaImageBias Bias = WiaImageBias.MaximizeQuality,
            bool SingleSelect = true, bool UseCommonUI = true, bool CancelError = false)
        {
            Item item = Device.Items[1];
            using Form form = new() { Text = Convert.ToString(Device.Properties.get_Item("Name").get_Value()), FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new System.Drawing.Size(260, 110), StartPosition = FormStartPosition.CenterScreen, MinimizeBox = false, MaximizeBox = false };
            ComboBox intent = new() { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new System.Drawing.Rectangle(10, 10, 240, 24) };
            intent.Items.AddRange(new object[] { "Color picture", "Grayscale picture", "Black and white picture or text" });
            intent.SelectedIndex = Intent == WiaImageIntent.GrayscaleIntent ? 1 : Intent == WiaImageIntent.TextIntent ? 2 : 0;
            NumericUpDown dpi = new() { Minimum = 50, Maximum = 1200, Value = Convert.ToInt32(item.Properties.get_Item(6147).get_Value()), Bounds = new System.Drawing.Rectangle(10, 42, 80, 24) };
            Button scan = new() { Text = "Scan", DialogResult = DialogResult.OK, Bounds = new System.Drawing.Rectangle(90, 76, 75, 26) };
            Button cancel = new() { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new System.Drawing.Rectangle(175, 76, 75, 26) };
            form.Controls.AddRange(new Control[] { intent, dpi, new Label { Text = "dpi", Bounds = new System.Drawing.Rectangle(96, 46, 40, 20) }, scan, cancel });
            form.AcceptButton = scan;
            form.CancelButton = cancel;
            if (form.ShowDialog() != DialogResult.OK)
                return CancelError ? throw new COMException("The user cancelled.", unchecked((int)0x80210064)) : null;
            // Only the intent and one dpi, used for both directions, are offered, and Bias,
            // SingleSelect and UseCommonUI are not read. The WIA scanner dialog also lets the user
            // adjust brightness and contrast.
            object[] values = { (int)new[] { WiaImageIntent.ColorIntent, WiaImageIntent.GrayscaleIntent, WiaImageIntent.TextIntent }[intent.SelectedIndex], (int)dpi.Value, (int)dpi.Value };
            for (int i = 0; i < 3; i++) item.Properties.get_Item(6146 + i).set_Value(ref values[i]);
            return new Items(item);
        }
    }
}
