// Replacement for Evaluant.Calculator (not served): Expression over NCalc (package NCalcSync 7.4.0), the members the
// program calls.
namespace Evaluant.Calculator
{
    public class Expression
    {
        private readonly NCalc.Expression inner;

        public Expression(string expression)
        {
            inner = new NCalc.Expression(expression);
        }

        public object Evaluate()
        {
            return inner.Evaluate();
        }
    }
}
