using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Reads a layout written by XmlWrite into a layout. Missing bands and columns are created;
	/// names that match no property are ignored.
	/// </summary>
	public class XmlRead
	{
		/// <summary>
		/// Applies the chosen parts of the document to the layout. Reading data replaces the rows.
		/// </summary>
		public void LoadLayout(UltraGridLayout layout, XmlReader reader, bool bReadStyles, bool bReadBehaviors, bool bReadColumns, bool bReadData)
		{
			XmlDocument document = new XmlDocument();
			document.Load(reader);
			XmlElement root = document.DocumentElement;

			ReadObject(root, layout, bReadBehaviors, bReadStyles);
			if (bReadStyles || bReadBehaviors || bReadColumns)
			{
				foreach (XmlElement bandElement in root.SelectNodes("Band"))
				{
					int index = Int32.Parse(bandElement.GetAttribute("index"), CultureInfo.InvariantCulture);
					while (layout.Bands.Count <= index)
						layout.Bands.Add(new UltraGridBand(layout.IsTrackingViewState));
					UltraGridBand band = layout.Bands[index];
					ReadObject(bandElement, band, bReadBehaviors, bReadStyles);
					if (bReadColumns)
						ReadColumns(bandElement, band, bReadStyles);
				}
			}

			XmlElement rows = root["Rows"];
			if (bReadData && rows != null)
			{
				layout.Rows.Clear();
				ReadRows(rows, layout.Rows, layout.IsTrackingViewState, layout.Grid != null);
			}
		}

		// The n-th column element updates the n-th column when their keys agree, else the column
		// with its key; a column found neither way is added.
		private static void ReadColumns(XmlElement bandElement, UltraGridBand band, bool styles)
		{
			int position = 0;
			foreach (XmlElement element in bandElement.SelectNodes("Column|TemplatedColumn"))
			{
				string key = element.GetAttribute("Key");
				UltraGridColumn column = null;
				if (position < band.Columns.Count && band.Columns[position].Key == key)
					column = band.Columns[position];
				else if (key.Length > 0)
					column = band.Columns.FromKey(key);
				if (column == null)
				{
					bool track = band.Columns.IsTrackingViewState;
					column = element.Name == "TemplatedColumn" ? new TemplatedColumn(track) : new UltraGridColumn(track);
					band.Columns.Add(column);
				}
				if (element.HasAttribute("DataType"))
					column.DataType = element.GetAttribute("DataType");
				ReadObject(element, column, true, styles);
				position++;
			}
		}

		private static void ReadRows(XmlElement rowsElement, RowsCollection rows, bool track, bool templates)
		{
			foreach (XmlElement rowElement in rowsElement.SelectNodes("Row"))
			{
				UltraGridRow row = new UltraGridRow(track);
				foreach (XmlElement cellElement in rowElement.SelectNodes("Cell"))
					row.Cells.Add(new UltraGridCell(CellValue(cellElement)));
				// Templates can be instantiated only into a grid's controls.
				rows.Add(row, templates, false);
				XmlElement children = rowElement["Rows"];
				if (children != null)
					ReadRows(children, row.Rows, track, templates);
			}
		}

		// A value whose type is unknown here or not convertible from text is kept as text.
		private static object CellValue(XmlElement cellElement)
		{
			if (!cellElement.HasAttribute("type"))
				return null;
			Type type = Type.GetType(cellElement.GetAttribute("type"), false);
			TypeConverter converter = type != null ? TypeDescriptor.GetConverter(type) : null;
			if (converter == null || !converter.CanConvertFrom(typeof(string)))
				return cellElement.InnerText;
			return converter.ConvertFromInvariantString(cellElement.InnerText);
		}

		// Settings are the attributes that start with a capital letter; the lower case ones
		// (index, name, type) belong to the format.
		private static void ReadObject(XmlElement element, object obj, bool properties, bool styles)
		{
			if (properties)
			{
				foreach (XmlAttribute attribute in element.Attributes)
				{
					if (Char.IsUpper(attribute.Name, 0))
						SetValue(obj, attribute.Name, attribute.Value);
				}
			}
			if (styles)
			{
				foreach (XmlElement styleElement in element.SelectNodes("Style"))
				{
					object style = GetValue(obj, styleElement.GetAttribute("name"));
					if (style != null)
						ReadObject(styleElement, style, true, false);
				}
			}
		}

		// Follows a path such as "AddNewBox-ButtonStyle"; reading creates objects made on demand.
		private static object GetValue(object obj, string path)
		{
			foreach (string name in path.Split('-'))
			{
				PropertyDescriptor pd = obj != null ? TypeDescriptor.GetProperties(obj).Find(name, false) : null;
				obj = pd != null ? pd.GetValue(obj) : null;
			}
			return obj;
		}

		private static void SetValue(object obj, string path, string text)
		{
			int dash = path.LastIndexOf('-');
			if (dash >= 0)
			{
				obj = GetValue(obj, path.Substring(0, dash));
				path = path.Substring(dash + 1);
			}
			PropertyDescriptor pd = obj != null ? TypeDescriptor.GetProperties(obj).Find(path, false) : null;
			if (pd != null && !pd.IsReadOnly && XmlWrite.IsSimple(pd))
				pd.SetValue(obj, pd.Converter.ConvertFromInvariantString(text));
		}
	}
}
