/*
 * Design-time drop-down editor that lists six named input masks for a grid column and writes the
 * chosen mask into the column's Format. EditValue fills the reused list, preselects the name whose
 * computed mask equals the column's current Format, and opens it through the editor service. A
 * selection raises ValueChanged, which rebuilds that mask and assigns it straight to the column.
 * GetInputMask builds each mask from the culture's short date and time patterns, its currency and
 * number group sizes and its separators.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Globalization;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Design-time editor for input masks.
	/// </summary>
	internal class MaskEditor : UITypeEditor
	{
		/// <summary>
		/// Set by EditValue and read later by ValueChanged; until EditValue has found a service,
		/// ValueChanged does nothing.
		/// </summary>
		private IWindowsFormsEditorService  edSvc = null;
		private UltraGridColumn column = null;
		private ListBox list = new ListBox();
		private CultureInfo cultureInfo= null;
		public CultureInfo CultureInfo
		{
			// Falls back to the current thread culture while no culture has been assigned.
			get { return (null!=cultureInfo) ? cultureInfo : CultureInfo.CurrentCulture;}
			set
			{
				if (value != cultureInfo)
					cultureInfo = value;
			}
		}

		/// <summary>
		/// The position of each name is the case number in GetInputMask, so reordering this array
		/// changes which mask each name produces.
		/// </summary>
		private string[] MaskNames = new string[6]{ 
			"Currency",
			"Date", 
			"DateTime" ,
			"Integer", 
			"Double",
			"Time"
		};
		public MaskEditor() {
			list.BorderStyle = BorderStyle.None;
			list.SelectedValueChanged +=new EventHandler(ValueChanged);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)  
		{
			if(null != context && null != context.Instance && null != provider && context.Instance is UltraGridColumn)
			{
				column = (UltraGridColumn)context.Instance;
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (null != edSvc)
				{
					// The same ListBox serves every edit, so the old items are removed before the
					// names are added again.
					list.Items.Clear();
					for(int i=0; i<MaskNames.Length ; ++i)
					{
						int itemIdx = list.Items.Add(MaskNames[i]);
						if (column.Format == GetInputMask(i))
							list.SelectedIndex = itemIdx;
					}
					edSvc.DropDownControl(list);
				}
			}
			// The value passed in is returned unchanged; the edit takes effect through
			// column.Format, which ValueChanged sets.
			return value;
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)  
		{
			if(null != context && null != context.Instance)
				return UITypeEditorEditStyle.DropDown;
			return base.GetEditStyle( context );
		}

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)  
		{
			return false;
		}

		private void ValueChanged(object sender, EventArgs e)
		{
			if (null != edSvc)
			{
				column.Format = GetInputMask(list.SelectedIndex);
				edSvc.CloseDropDown();
			}
		}

		/// <summary>
		/// Index 3 always yields nine '#'; any index outside 0 to 5, such as -1 when the list has
		/// no selection, yields an empty string.
		/// </summary>
		internal string GetInputMask(int defaultMaskNo)
		{
			string mask = null;
			switch(defaultMaskNo)
			{
				case 0: /*currency*/
					mask = CalcDefaultCurrencyMask();
					break;
				case 1: /*date*/
					mask = CalcDefaultDateMask();
					break;
				case 2: /*datetime*/
					mask = CalcDefaultDateMask() + " " + CalcDefaultTimeMask();
					break;
				case 3: /*integer 32-int*/
					mask = "#########";
					break;
				case 4: /*double 64-bit*/
					mask = CalcDefaultDoubleMask();	
					break;
				case 5: /*time*/
					mask = CalcDefaultTimeMask();
					break;
				default:
					mask = "";
					break;
			}
			return mask;
		}

		internal string CalcDefaultDateMask()
		{
			string format = CultureInfo.DateTimeFormat.ShortDatePattern;
			string result = null;
			if((null != format) && (format.Length > 0))
			{
				// Only the first position of each letter decides the order. For "dd.MM.yyyy", day
				// is 0, month 3 and year 6, giving "dd/MM/".
				int indexMonth = format.IndexOfAny(new char[]{'m','M'});
				int indexDay   = format.IndexOfAny(new char[]{'d','D'});
				int indexYear  = format.IndexOfAny(new char[]{'y','Y'});
				// Last index minus first index, so "yyyy" gives 3 and picks "yyyy", while "yy"
				// gives 1 and picks "yy".
				int yearLen    = format.LastIndexOfAny(new char[]{'y','Y'}) - indexYear;
				string yearStr = (yearLen > 2) ? "yyyy" : "yy";
				if (indexMonth <= indexDay && indexMonth <= indexYear)
				{
					if(indexDay < indexYear)
						result = "MM/dd/" + yearStr;
					else
						result = "MM/" + yearStr + "/dd";
				}
				else
					if (indexDay <= indexMonth && indexDay <= indexYear)
				{
					if(indexMonth < indexYear)
						result = "dd/MM/" + yearStr;
					else
						result = "dd/" + yearStr + "/MM";
				}
				else
					if (indexYear <= indexMonth && indexYear <= indexDay)
				{
					if(indexMonth < indexDay)
						result = yearStr + "/MM/dd";
					else
						result = yearStr + "/dd/MM";
				}
			}
			if (null == result)
				result = "MM/dd/yyyy";
			// '/' serves only as a placeholder; with a date separator of '.', "dd/MM/yyyy" becomes
			// "dd.MM.yyyy".
			return result.Replace('/', GetCultureChar('/'));
		}

		internal string CalcDefaultTimeMask()
		{
			bool showSeconds = false;
			bool showAmPm = false;
			string format = CultureInfo.DateTimeFormat.ShortTimePattern;
			if((null != format) && (format.Length > 0))
			{
				showSeconds = format.IndexOfAny(new char[]{'s','S'}) >= 0;
				showAmPm = format.IndexOfAny(new char[]{'t','T'}) >= 0;
			}
			// A short time pattern of "h:mm tt" has no 's' but has 't', so the result is "hh:mm
			// tt".
			string result = (showSeconds) ? "hh:mm:ss" : "hh:mm";
			if(showAmPm)
				result += " tt";
			return result.Replace(':', GetCultureChar(':'));
		}

		internal string CalcDefaultCurrencyMask()
		{
			CultureInfo ci = CultureInfo;
			int wholeDigits = 9;
			System.Text.StringBuilder mask = new System.Text.StringBuilder(15);
			mask.Append(ci.NumberFormat.CurrencySymbol);
			mask.Append(' ');
			int groupSizeIdx = 0;
			int lastCommaPos  = 0;
			int[] groupSizes = ci.NumberFormat.CurrencyGroupSizes;
			System.Text.StringBuilder integerPart = new System.Text.StringBuilder(15);
			// Digits are built from the right, and after each group a ',' is inserted; once the
			// group sizes run out, the last size repeats. With sizes {3}, the loop builds
			// "0##,###,###".
			for (int digitPos = 0; digitPos < wholeDigits; ++digitPos)
			{
				int groupSize = 0;
				if (groupSizeIdx < groupSizes.Length)
					groupSize = groupSizes[groupSizeIdx];
				else
					groupSize = groupSizes[groupSizes.Length-1];
				if (digitPos == lastCommaPos + groupSize)
				{
					lastCommaPos = digitPos;
					integerPart.Append(',');
					++groupSizeIdx;
				}
				if (digitPos == 0)
					integerPart.Append('0');
				else
					integerPart.Append('#');
			}
			// Reversing puts the '0' in the units place, so "0##,###,###" becomes "###,###,##0",
			// and a "$" symbol with 2 decimals gives "$ ###,###,##0.00".
			for(int i = integerPart.Length-1;i >=0 ; --i)
				mask.Append(integerPart[i]);
			if (ci.NumberFormat.CurrencyDecimalDigits > 0)
			{
				mask.Append('.');
				mask.Append('0', ci.NumberFormat.CurrencyDecimalDigits);
			}
			return mask.ToString();
		}

		internal string CalcDefaultDoubleMask()
		{
			CultureInfo ci = CultureInfo;
			int wholeDigits = 9;
			System.Text.StringBuilder mask = new System.Text.StringBuilder(15);
			int groupSizeIdx = 0;
			int lastCommaPos  = 0;
			int[] groupSizes = ci.NumberFormat.NumberGroupSizes;
			System.Text.StringBuilder integerPart = new System.Text.StringBuilder(15);
			for (int digitPos = 0; digitPos < wholeDigits; ++digitPos)
			{
				int groupSize = 0;
				if (groupSizeIdx < groupSizes.Length)
					groupSize = groupSizes[groupSizeIdx];
				else
					groupSize = groupSizes[groupSizes.Length-1];
				if (digitPos == lastCommaPos + groupSize)
				{
					lastCommaPos = digitPos;
					integerPart.Append(',');
					++groupSizeIdx;
				}
				// Unlike the currency mask, every digit here is optional; group sizes {3} and 2
				// decimals give "###,###,###.##".
				integerPart.Append('#');
			}

			for(int i = integerPart.Length-1;i >=0 ; --i)
				mask.Append(integerPart[i]);
			if (ci.NumberFormat.NumberDecimalDigits > 0)
			{
				mask.Append('.');
				mask.Append('#', ci.NumberFormat.NumberDecimalDigits);
			}
			return mask.ToString();
		}

		/// <summary>
		/// Returns only the first character of the culture's separator string; characters without a
		/// case come back unchanged.
		/// </summary>
		internal char GetCultureChar(char c)
		{
			switch(c)
			{
				case '.':
					return CultureInfo.NumberFormat.NumberDecimalSeparator[0];
				case ',':
					return CultureInfo.NumberFormat.NumberGroupSeparator[0];
				case ':':
					return CultureInfo.DateTimeFormat.TimeSeparator[0];
				case '/':
					return CultureInfo.DateTimeFormat.DateSeparator[0];
				default:
					return c;
			}
		}
	}
}
