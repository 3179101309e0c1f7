/*
 * Lets the designer write a NavigatorGroupLiteFormatStyle into generated code. It reports
 * InstanceDescriptor as a supported target and builds one from the parameterless constructor.
 * Every other conversion is left to ExpandableObjectConverter, which also shows the style's
 * properties as expandable in the property grid.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using LidorSystems.IntegralUI.Style;

namespace QuickStart.Controls.Style
{
	/// <summary>
	/// Localization functionality of the NavigatorGroupLiteFormatStyle class.
	/// </summary>
	public class NavigatorGroupLiteFormatStyleConverter : ExpandableObjectConverter
	{
		#region Fields
		#endregion
		#region Constructors
		#endregion
		#region TypeConverter
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				return true;
			}
			else
			{
				return base.CanConvertTo(context, destType);
			}
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				ConstructorInfo ci = typeof(NavigatorGroupLiteFormatStyle).GetConstructor(new Type[0]);
				// There are no constructor arguments, and isComplete is false, so the serializer
				// still writes the individual property values after creating the object.
				return new InstanceDescriptor(ci, null, false);
			}
			else
			{
				return base.ConvertTo(context, culture, value, destType);
			}
		}
		#endregion
	}
}
