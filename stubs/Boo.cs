// Stand-in for the runtime of the script language that some of src/ was converted from
// (Boo.Lang.Runtime), which can't be had here: only what src/ calls.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value) => value is bool b ? b : value != null;

		// Compares two boxed numbers of any numeric type, a float against an int included.
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
			switch (operatorName)
			{
				case "op_LessThan": return a < b;
				case "op_GreaterThan": return a > b;
				case "op_LessThanOrEqual": return a <= b;
			}
			throw new MissingMethodException(operatorName);
		}
	}
}
