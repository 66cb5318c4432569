/*
 * Holds one literal value in a filter expression tree, converted when the node is built according
 * to the requested value kind. The constructor picks a conversion by kind, with numeric kinds
 * trying several target types from narrowest to widest. Binding only attaches the entity list, and
 * evaluation returns the stored value whatever entity is passed, so the node never depends on row
 * data.
 */
namespace ValueExpressions {
    using System;
    using System.Data;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    /// <summary>
    /// Leaf node whose result is fixed when it is built, which lets callers treat it as already
    /// reduced.
    /// </summary>
    internal sealed class ConstantExpression<T> : FilterNode<T> where T: RallaDex.Entity.EntityBase, new() {
        /// <summary>
        /// Set once in the constructor. It may be an int, long, double, decimal, DateTime, bool,
        /// string, DBNull or the raw input, depending on the kind and on which conversion
        /// succeeded.
        /// </summary>
        internal readonly object ConstantValue;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ConstantExpression(System.Collections.Generic.IList<T> entityList, ValueKind valueKind, object value): this(entityList, valueKind, value, true) {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object ConvertToInteger(object value) {
            if (value == null) {
                return 0;
            }
            long x;
            int n;
            var text = value as string;
            if (text == null) {
                var convertible = value as IConvertible;
                // A double input succeeds at ToInt32, so any fraction is lost. A type such as
                // DateTime throws at all three steps and falls through to be returned as is.
                if (convertible != null) {
                    try {
                        return convertible.ToInt32(NumberFormatInfo.InvariantInfo);
                    } catch (ArgumentException) {
                    } catch (FormatException) {
                    } catch (InvalidCastException) {
                    } catch (OverflowException) {
                    }
                    try {
                        return convertible.ToInt64(NumberFormatInfo.InvariantInfo);
                    } catch (ArgumentException) {
                    } catch (FormatException) {
                    } catch (InvalidCastException) {
                    } catch (OverflowException) {
                    }
                    try {
                        return convertible.ToDouble(NumberFormatInfo.InvariantInfo);
                    } catch (ArgumentException) {
                    } catch (FormatException) {
                    } catch (InvalidCastException) {
                    } catch (OverflowException) {
                    }
                }
                return value;
            }
            // Integer style allows no separators or decimal point. "3000000000" exceeds Int32, so
            // it fails here and becomes a long at the next step.
            if (int.TryParse(text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out n)) {
                return n;
            }
            if (long.TryParse(text, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out x)) {
                return x;
            }
            double vi;
            // Only this step accepts separators and exponents: "1,234.5" fails the integer parses
            // and becomes 1234.5.
            if (!double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out vi)) {
                return value;
            }
            return vi;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object ConvertToDecimal(object value) {
            if (value == null) {
                return 0d;
            }
            decimal vi;
            var text = value as string;
            if (text == null) {
                var convertible = value as IConvertible;
                if (convertible != null) {
                    try {
                        return convertible.ToDecimal(NumberFormatInfo.InvariantInfo);
                    } catch (ArgumentException) {
                    } catch (FormatException) {
                    } catch (InvalidCastException) {
                    } catch (OverflowException) {
                    }
                    try {
                        return convertible.ToDouble(NumberFormatInfo.InvariantInfo);
                    } catch (ArgumentException) {
                    } catch (FormatException) {
                    } catch (InvalidCastException) {
                    } catch (OverflowException) {
                    }
                }
                return value;
            }
            // Number style allows separators and a decimal point but no exponent. "1e5" fails here
            // and becomes the double 100000 at the next step.
            if (decimal.TryParse(text, NumberStyles.Number, NumberFormatInfo.InvariantInfo, out vi)) {
                return vi;
            }
            double ml;
            if (!double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, NumberFormatInfo.InvariantInfo, out ml)) {
                return value;
            }
            return ml;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ConstantExpression(System.Collections.Generic.IList<T> entityList, ValueKind valueKind, object value, bool quote)
            : base(entityList) {
            ValueKind kind = valueKind;
            // Each conversion runs once here rather than at every evaluation.
            switch (kind) {
                case ValueKind.Int32:
                    this.ConstantValue = ConvertToInteger(value);
                    break;
                case ValueKind.Double:
                    this.ConstantValue = ConvertToDecimal(value);
                    break;
                case ValueKind.DateTime:
                    // The value must be a string. A non-string fails the cast, and an unparseable
                    // string throws from Parse.
                    this.ConstantValue = DateTime.Parse((string)value, CultureInfo.InvariantCulture);
                    break;
                case ValueKind.Single:
                    this.ConstantValue = Convert.ToDouble(value, NumberFormatInfo.InvariantInfo);
                    break;
                case ValueKind.Boolean:
                    this.ConstantValue = Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                    break;
                case ValueKind.None:
                    // A None kind ignores the passed value entirely.
                    this.ConstantValue = DBNull.Value;
                    break;
                case ValueKind.String:
                    // The quote flag affects only String values. Without it, the string is stored
                    // exactly as given.
                    if (quote) {
                        this.ConstantValue = ((string)value).Replace(MessageCatalog.Decoder.GetString(37616), MessageCatalog.Decoder.GetString(37624));
                    } else {
                        this.ConstantValue = (string)value;
                    }
                    break;
                default:
                    this.ConstantValue = value;
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Bind(System.Collections.Generic.IList<T> entityList, System.Collections.Generic.List<string> fieldList) {
            // A constant reads no fields, so the field list is not used.
            BindList(entityList);
        }
        #region FilterNode<T> Members     
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override bool IsConstant() {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override FilterNode<T> Optimize() {
            return this;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object Eval() {
            return this.ConstantValue;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override object Eval(T entity) {
            return Eval();
        }
        #endregion
    }
}
