// Stand-in for the ERP's print engine, written from this library's calls: the dynamic variables
// handed to a layout. They keep what they are given; an export writes them out.
using System.Globalization;

namespace Optima.Common.Logic.DynamicParametersLanguage
{
    public enum DynamicVariableValueType { Integer, String, Bool }

    public enum DynamicVariableValueRange { AfterLoad }

    public class DynamicVariable
    {
        internal readonly string Name;
        internal readonly object Value;
        internal readonly DynamicVariableValueType ValueType;
        internal readonly DynamicVariableValueRange? ValueRange;

        public DynamicVariable(string name, string value) : this(name, value, DynamicVariableValueType.String) { }

        public DynamicVariable(string name, object value, DynamicVariableValueType valueType)
        {
            Name = name;
            Value = value;
            ValueType = valueType;
        }

        public DynamicVariable(string name, object value, DynamicVariableValueType valueType, DynamicVariableValueRange valueRange)
            : this(name, value, valueType)
        {
            ValueRange = valueRange;
        }

        public override string ToString()
        {
            return string.Format("{0} = {1} ({2}{3})", Name, System.Convert.ToString(Value, CultureInfo.InvariantCulture), ValueType,
                ValueRange.HasValue ? ", " + ValueRange.Value : "");
        }
    }
}
