using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Xml;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Writes a layout as XML; XmlRead reads it back. The document is
	/// &lt;Layout&gt; with the layout's settings as attributes, a &lt;Style name=".."&gt; element per
	/// style, a &lt;Band index=".."&gt; element per band holding its settings, styles and
	/// &lt;Column&gt;/&lt;TemplatedColumn&gt; elements, and a &lt;Rows&gt; element with the cell
	/// values. Settings are the public, browsable, persisted properties that convert to and from
	/// text and differ from their default; nested objects (Font, Pager, AddNewBox...) are
	/// flattened into names such as "Font-Bold".
	/// </summary>
	public class XmlWrite
	{
		// Nested objects are followed this deep at most, which also stops any reference cycle.
		internal const int MaxDepth = 3;

		/// <summary>
		/// Asks the user for the file to save a layout to; null when cancelled.
		/// </summary>
		public string GetFilename()
		{
			using (System.Windows.Forms.SaveFileDialog dialog = new System.Windows.Forms.SaveFileDialog())
			{
				dialog.Filter = "Layout files (*.xml)|*.xml|All files (*.*)|*.*";
				dialog.DefaultExt = "xml";
				return dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ? dialog.FileName : null;
			}
		}

		/// <summary>
		/// Writes the chosen parts of the layout. Column elements carry their styles too when
		/// styles are written.
		/// </summary>
		public void SaveLayout(UltraGridLayout layout, XmlWriter writer, bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData)
		{
			XmlTextWriter textWriter = writer as XmlTextWriter;
			if (textWriter != null && textWriter.WriteState == WriteState.Start)
				textWriter.Formatting = Formatting.Indented;

			writer.WriteStartElement("Layout");
			WriteObject(writer, layout, bWriteBehaviors, bWriteStyles);
			for (int i = 0; i < layout.Bands.Count; i++)
			{
				UltraGridBand band = layout.Bands[i];
				writer.WriteStartElement("Band");
				writer.WriteAttributeString("index", i.ToString(CultureInfo.InvariantCulture));
				WriteObject(writer, band, bWriteBehaviors, bWriteStyles);
				if (bWriteColumns)
				{
					foreach (UltraGridColumn column in band.Columns)
					{
						writer.WriteStartElement(column is TemplatedColumn ? "TemplatedColumn" : "Column");
						// The property grid shows DataType read only, so WriteProperties passes it over.
						writer.WriteAttributeString("DataType", column.DataType);
						WriteObject(writer, column, true, bWriteStyles);
						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}
			if (bWriteData)
				WriteRows(writer, layout.Rows);
			writer.WriteEndElement();
			writer.Flush();
		}

		private static void WriteObject(XmlWriter writer, object obj, bool properties, bool styles)
		{
			// Attributes must come before the style elements.
			if (properties)
				WriteProperties(writer, obj, "", 0);
			if (styles)
				WriteStyles(writer, obj, "", 0);
		}

		private static void WriteProperties(XmlWriter writer, object obj, string prefix, int depth)
		{
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(obj))
			{
				if (!IsPersisted(pd) || IsStyle(pd))
					continue;
				if (IsSimple(pd))
				{
					string text = pd.IsReadOnly ? null : GetText(pd, obj);
					if (text != null)
						writer.WriteAttributeString(prefix + pd.Name, text);
				}
				else if (IsNested(pd) && depth < MaxDepth && Has(obj, pd))
				{
					object value = GetValue(pd, obj);
					if (value != null)
						WriteProperties(writer, value, prefix + pd.Name + "-", depth + 1);
				}
			}
		}

		private static void WriteStyles(XmlWriter writer, object obj, string prefix, int depth)
		{
			foreach (PropertyDescriptor pd in TypeDescriptor.GetProperties(obj))
			{
				bool style = IsStyle(pd) && !pd.IsReadOnly;
				if (!IsPersisted(pd) || !(style || IsNested(pd)) || depth >= MaxDepth || !Has(obj, pd))
					continue;
				object value = GetValue(pd, obj);
				if (value == null)
					continue;
				if (style)
				{
					writer.WriteStartElement("Style");
					writer.WriteAttributeString("name", prefix + pd.Name);
					WriteProperties(writer, value, "", 0);
					writer.WriteEndElement();
				}
				else
					WriteStyles(writer, value, prefix + pd.Name + "-", depth + 1);
			}
		}

		private static void WriteRows(XmlWriter writer, RowsCollection rows)
		{
			writer.WriteStartElement("Rows");
			WriteRowList(writer, rows);
			writer.WriteEndElement();
		}

		// Group-by rows hold no data of their own: their rows are written in their place.
		private static void WriteRowList(XmlWriter writer, RowsCollection rows)
		{
			for (int i = 0; i < rows.Count; i++)
			{
				UltraGridRow row = rows[i];
				if (row is GroupByRow)
				{
					WriteRowList(writer, row.Rows);
					continue;
				}
				writer.WriteStartElement("Row");
				for (int j = 0; j < row.Cells.Count; j++)
				{
					object value = row.Cells[j].Value;
					writer.WriteStartElement("Cell");
					// A cell without a type attribute is null.
					if (value != null)
					{
						writer.WriteAttributeString("type", value.GetType().FullName);
						writer.WriteString(TypeDescriptor.GetConverter(value).ConvertToInvariantString(value));
					}
					writer.WriteEndElement();
				}
				if (row.HasChildRows)
					WriteRows(writer, row.Rows);
				writer.WriteEndElement();
			}
		}

		#region Property classification, shared with XmlRead

		// Properties hidden from the property grid or from serialization are not layout settings.
		internal static bool IsPersisted(PropertyDescriptor pd)
		{
			return pd.IsBrowsable && pd.SerializationVisibility != DesignerSerializationVisibility.Hidden;
		}

		internal static bool IsStyle(PropertyDescriptor pd)
		{
			return typeof(System.Web.UI.WebControls.Style).IsAssignableFrom(pd.PropertyType);
		}

		// A value that converts to text and back: string, number, bool, enum, Unit, Color...
		internal static bool IsSimple(PropertyDescriptor pd)
		{
			TypeConverter converter = pd.Converter;
			return converter != null && pd.PropertyType != typeof(object) && !(converter is ReferenceConverter)
				&& converter.CanConvertFrom(typeof(string)) && converter.CanConvertTo(typeof(string));
		}

		// An object whose own properties are settings, such as Font or Pager.
		internal static bool IsNested(PropertyDescriptor pd)
		{
			return !typeof(IEnumerable).IsAssignableFrom(pd.PropertyType)
				&& !typeof(System.Web.UI.Control).IsAssignableFrom(pd.PropertyType)
				&& (pd.SerializationVisibility == DesignerSerializationVisibility.Content || pd.Converter is ExpandableObjectConverter);
		}

		// Objects created on first read have a Has... property; one that is false is not read, so
		// saving creates nothing.
		private static bool Has(object obj, PropertyDescriptor pd)
		{
			PropertyDescriptor has = TypeDescriptor.GetProperties(obj).Find("Has" + pd.Name, false);
			return has == null || has.PropertyType != typeof(bool) || (bool)has.GetValue(obj);
		}

		// A getter that needs what the object lacks here (its grid, a band) has nothing to save.
		private static object GetValue(PropertyDescriptor pd, object obj)
		{
			try
			{
				return pd.GetValue(obj);
			}
			catch (Exception)
			{
				return null;
			}
		}

		// The value as invariant text, or null when it is null (not set), the default or cannot
		// be read.
		private static string GetText(PropertyDescriptor pd, object obj)
		{
			try
			{
				object value = pd.GetValue(obj);
				return value != null && pd.ShouldSerializeValue(obj) ? pd.Converter.ConvertToInvariantString(value) : null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		#endregion Property classification, shared with XmlRead
	}
}
