/*
 * Lets TypeDescriptor-based code convert ByteSize values to and from strings, longs and doubles.
 * ConvertFrom hands the value to its own type's converter and asks that converter for a ByteSize.
 * ConvertTo turns a ByteSize into its ToString text or its Bytes count.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace ByteSizeLib
{
    public class ByteSizeTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // IsAssignableFrom is called on sourceType, so any type that can hold a string, long
            // or double also passes, object included.
            return sourceType != null && (sourceType.GetTypeInfo().IsAssignableFrom(typeof(string).GetTypeInfo()) || sourceType.GetTypeInfo().IsAssignableFrom(typeof(long).GetTypeInfo()) || sourceType.GetTypeInfo().IsAssignableFrom(typeof(double).GetTypeInfo()) || base.CanConvertFrom(context, sourceType));
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType != null && (destinationType.GetTypeInfo().IsAssignableFrom(typeof(string).GetTypeInfo()) || destinationType.GetTypeInfo().IsAssignableFrom(typeof(long).GetTypeInfo()) || destinationType.GetTypeInfo().IsAssignableFrom(typeof(double).GetTypeInfo()) || base.CanConvertTo(context, destinationType));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // For example, a string goes to its own converter, and the result depends on whether
            // that converter can produce a ByteSize.
            if (TypeDescriptor.GetConverter(value) != this)
            {
                return TypeDescriptor.GetConverter(value).ConvertTo(context, culture, value, typeof(ByteSize));
            }

            // Reached only when the value's converter is this same instance, and the base class
            // then handles it.
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // Any value, not only a ByteSize, becomes text through its own ToString.
                return value.ToString();
            }

            if (destinationType == typeof(long))
            {
                // If value is not a ByteSize, the cast throws InvalidCastException.
                return ((ByteSize)value).Bytes;
            }

            if (destinationType == typeof(double))
            {
                return ((ByteSize)value).Bytes;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
