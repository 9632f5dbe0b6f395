// Stand-in for the PDF SDK (Patagames.Pdf.Net.BasicTypes): the low-level PDF object layer, over PDFsharp's objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace Patagames.Pdf.Net.BasicTypes
{
    public abstract class PdfTypeBase
    {
        internal readonly PdfItem Item;
        readonly Action<PdfItem> replace;
        readonly PdfObject container;

        internal PdfTypeBase(PdfItem item, PdfObject container = null, Action<PdfItem> replace = null)
        {
            Item = item;
            this.container = container;
            this.replace = replace;
        }

        /// <summary>This object as T (following an indirect reference if asked), or null.</summary>
        public T As<T>(bool resolveIndirect = true) where T : PdfTypeBase
            => (resolveIndirect && this is PdfTypeIndirect i ? i.Direct : this) as T;

        /// <summary>A copy; an indirect reference stays a reference to the same object.</summary>
        public PdfTypeBase Clone() => Wrap(Item is PdfReference ? Item : Item.Clone());

        /// <summary>Replaces this value in the array or dictionary it was read from.</summary>
        internal void Replace(PdfItem item)
        {
            if (replace == null) throw new InvalidOperationException("The value is not part of an array or dictionary.");
            replace(item);
            Changed(container);
        }

        internal static void Changed(PdfObject obj) => PdfDocument.FromSharp(obj?.Owner)?.MarkChanged();

        internal static PdfTypeBase Wrap(PdfItem item, PdfObject container = null, Action<PdfItem> replace = null) => item switch
        {
            null => null,
            PdfReference r => new PdfTypeIndirect(r, container, replace),
            PdfDictionary d when d.Stream != null => new PdfTypeStream(d, container, replace),
            PdfDictionary d => new PdfTypeDictionary(d, container, replace),
            PdfArray a => new PdfTypeArray(a, container, replace),
            PdfRectangle r when replace != null => Wrap(AsArray(r, container, replace), container, replace),
            PdfName n => new PdfTypeName(n, container, replace),
            PdfString s => new PdfTypeString(s, container, replace),
            PdfBoolean b => new PdfTypeBoolean(b, container, replace),
            PdfNumber or PdfNumberObject => new PdfTypeNumber(item, container, replace),
            _ => new PdfTypeUnknown(item, container, replace),
        };

        /// <summary>PDFsharp reads boxes as immutable PdfRectangle; they become a plain array where they are.</summary>
        static PdfArray AsArray(PdfRectangle r, PdfObject container, Action<PdfItem> replace)
        {
            var a = new PdfArray(container?.Owner, new PdfReal(r.X1), new PdfReal(r.Y1), new PdfReal(r.X2), new PdfReal(r.Y2));
            replace(a);
            return a;
        }

        public override string ToString() => Item.ToString();
    }

    public class PdfTypeDictionary : PdfTypeBase, IEnumerable<KeyValuePair<string, PdfTypeBase>>
    {
        internal PdfDictionary Dict => (PdfDictionary)Item;
        internal PdfTypeDictionary(PdfDictionary d, PdfObject container = null, Action<PdfItem> replace = null) : base(d, container, replace) { }

        public static PdfTypeDictionary Create() => new PdfTypeDictionary(new PdfDictionary());

        public PdfTypeBase this[string key]
        {
            get { string k = "/" + key; return Wrap(Dict.Elements[k], Dict, v => Dict.Elements[k] = v); }
            set { Dict.Elements["/" + key] = value.Item; Changed(Dict); }
        }

        public bool ContainsKey(string key) => Dict.Elements.ContainsKey("/" + key);
        public void Add(string key, PdfTypeBase value) => this[key] = value;
        public void Remove(string key) { Dict.Elements.Remove("/" + key); Changed(Dict); }
        public int Count => Dict.Elements.Count;
        /// <summary>The keys (without the slash), as a snapshot.</summary>
        public IEnumerable<string> Keys => Dict.Elements.Keys.Select(k => k.TrimStart('/')).ToList();

        public IEnumerator<KeyValuePair<string, PdfTypeBase>> GetEnumerator()
            => Keys.Select(k => new KeyValuePair<string, PdfTypeBase>(k, this[k])).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfTypeArray : PdfTypeBase, IEnumerable<PdfTypeBase>
    {
        internal PdfArray Array => (PdfArray)Item;
        internal PdfTypeArray(PdfArray a, PdfObject container = null, Action<PdfItem> replace = null) : base(a, container, replace) { }

        public static PdfTypeArray Create() => new PdfTypeArray(new PdfArray());

        public int Count => Array.Elements.Count;

        public PdfTypeBase this[int index]
        {
            get => Wrap(Array.Elements[index], Array, v => Array.Elements[index] = v);
            set { Array.Elements[index] = value.Item; Changed(Array); }
        }

        public void Add(PdfTypeBase value) { Array.Elements.Add(value.Item); Changed(Array); }
        public void Insert(int index, PdfTypeBase value) { Array.Elements.Insert(index, value.Item); Changed(Array); }
        public void RemoveAt(int index) { Array.Elements.RemoveAt(index); Changed(Array); }

        public IEnumerator<PdfTypeBase> GetEnumerator() => Enumerable.Range(0, Count).Select(i => this[i]).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfTypeNumber : PdfTypeBase
    {
        internal PdfTypeNumber(PdfItem n, PdfObject container = null, Action<PdfItem> replace = null) : base(n, container, replace) { }

        public static PdfTypeNumber Create(float value) => new PdfTypeNumber(new PdfReal(value));
        public static PdfTypeNumber Create(int value) => new PdfTypeNumber(new PdfInteger(value));

        double Value => Item switch
        {
            PdfInteger i => i.Value, PdfLongInteger l => l.Value, PdfReal r => r.Value,
            PdfIntegerObject io => io.Value, PdfRealObject ro => ro.Value, _ => 0
        };

        /// <summary>The value; setting it writes a new number into the array or dictionary it came from.</summary>
        public float FloatValue { get => (float)Value; set => Replace(new PdfReal(value)); }
        /// <summary>
        /// Setting IntValue or FloatValue replaces the entry in its array or dictionary but not
        /// this object's Item, so reading again through the same object still gives the old number.
        /// A number made by Create is in no container and throws. In the SDK both setters change
        /// the number object itself.
        /// </summary>
        public int IntValue { get => (int)Value; set => Replace(new PdfInteger(value)); }
    }

    public class PdfTypeName : PdfTypeBase
    {
        internal PdfTypeName(PdfName n, PdfObject container = null, Action<PdfItem> replace = null) : base(n, container, replace) { }
        public static PdfTypeName Create(string value) => new PdfTypeName(new PdfName("/" + value.TrimStart('/')));
        /// <summary>The name without the leading slash.</summary>
        public string Value => ((PdfName)Item).Value.TrimStart('/');
    }

    public class PdfTypeString : PdfTypeBase
    {
        internal PdfTypeString(PdfString s, PdfObject container = null, Action<PdfItem> replace = null) : base(s, container, replace) { }
        public static PdfTypeString Create(string value) => new PdfTypeString(new PdfString(value));
        public string UnicodeString => ((PdfString)Item).Value;
    }

    public class PdfTypeBoolean : PdfTypeBase
    {
        internal PdfTypeBoolean(PdfBoolean b, PdfObject container = null, Action<PdfItem> replace = null) : base(b, container, replace) { }
        public static PdfTypeBoolean Create(bool value) => new PdfTypeBoolean(new PdfBoolean(value));
        public bool Value => ((PdfBoolean)Item).Value;
    }

    /// <summary>Any other object (null, literals).</summary>
    public class PdfTypeUnknown : PdfTypeBase
    {
        internal PdfTypeUnknown(PdfItem item, PdfObject container = null, Action<PdfItem> replace = null) : base(item, container, replace) { }
    }

    public class PdfTypeIndirect : PdfTypeBase
    {
        internal PdfReference Reference => (PdfReference)Item;
        internal PdfTypeIndirect(PdfReference r, PdfObject container = null, Action<PdfItem> replace = null) : base(r, container, replace) { }

        public static PdfTypeIndirect Create(PdfIndirectList list, int objectNumber)
            => new PdfTypeIndirect(list.Find(objectNumber)?.Reference ?? throw new ArgumentException("No object " + objectNumber + " in the document."));

        public PdfTypeBase Direct => Wrap(Reference.Value);
        public int Number => Reference.ObjectNumber;
    }

    public class PdfTypeStream : PdfTypeBase
    {
        internal PdfDictionary Dict => (PdfDictionary)Item;
        internal PdfTypeStream(PdfDictionary d, PdfObject container = null, Action<PdfItem> replace = null) : base(d, container, replace) { }

        public static PdfTypeStream Create() => new PdfTypeStream(new PdfDictionary());

        public PdfTypeDictionary Dictionary => new PdfTypeDictionary(Dict);
        /// <summary>Stream data after its filters were decoded.</summary>
        public byte[] DecodedData => Dict.Stream?.UnfilteredValue ?? new byte[0];
        /// <summary>Decoded data as text, one character per byte.</summary>
        public string DecodedText => new string(DecodedData.Select(b => (char)b).ToArray());

        /// <summary>Sets the (unencoded) data and the stream dictionary's entries.</summary>
        public void Init(byte[] data, PdfTypeDictionary streamDict)
        {
            foreach (var key in streamDict.Dict.Elements.Keys.ToList())
                if (key != "/Length" && key != "/Filter" && key != "/DecodeParms") Dict.Elements[key] = streamDict.Dict.Elements[key];
            Dict.Elements.Remove("/Filter");
            Dict.Elements.Remove("/DecodeParms");
            if (Dict.Stream == null) Dict.CreateStream(data);
            else { Dict.Stream.Value = data; Dict.Elements.SetInteger("/Length", data.Length); }
            Changed(Dict);
        }
    }

    /// <summary>The document's indirect objects, by object number.</summary>
    public class PdfIndirectList : IEnumerable<PdfTypeBase>
    {
        readonly PdfSharp.Pdf.PdfDocument doc;
        internal PdfIndirectList(PdfSharp.Pdf.PdfDocument doc) { this.doc = doc; }

        public static PdfIndirectList FromPdfDocument(PdfDocument document) => new PdfIndirectList(document.Sharp);

        internal PdfObject Find(int number) => doc.Internals.GetAllObjects().FirstOrDefault(o => o.Reference?.ObjectNumber == number);

        /// <summary>Makes the object indirect and returns its object number.</summary>
        public int Add(PdfTypeBase obj)
        {
            if (obj.Item is not PdfObject o) throw new ArgumentException("Only arrays, dictionaries and streams can be indirect objects.");
            doc.Internals.AddObject(o);
            PdfDocument.FromSharp(doc)?.MarkChanged();
            return o.Reference.ObjectNumber;
        }

        public PdfTypeBase this[int objectNumber] => PdfTypeBase.Wrap(Find(objectNumber));
        public int Count => doc.Internals.GetAllObjects().Length;

        public void Remove(int objectNumber)
        {
            var o = Find(objectNumber);
            if (o == null) return;
            doc.Internals.RemoveObject(o);
            PdfDocument.FromSharp(doc)?.MarkChanged();
        }

        public IEnumerator<PdfTypeBase> GetEnumerator() => doc.Internals.GetAllObjects().Select(o => PdfTypeBase.Wrap(o)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The cross-reference table; PDFsharp keeps it together with the object list and rebuilds it on save.</summary>
    public class PdfCrossReferenceTable
    {
        readonly PdfIndirectList list;
        internal PdfCrossReferenceTable(PdfIndirectList list) { this.list = list; }
        public static PdfCrossReferenceTable FromPdfDocument(PdfDocument document) => new PdfCrossReferenceTable(PdfIndirectList.FromPdfDocument(document));
        public void Remove(int objectNumber) => list.Remove(objectNumber);
    }
}
