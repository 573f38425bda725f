// A stand-in for DevExpress WinForms, written from the project's callers: enums and filter criteria.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Data
{
    public enum SummaryItemType { None, Count }
    public enum ColumnSortOrder { None, Ascending }
    /// <summary>Boolean columns paint as check boxes.</summary>
    public enum UnboundColumnType { Bound, Integer, Boolean }

    public class SubstituteFilterEventArgs : EventArgs
    {
        public Filtering.CriteriaOperator Filter { get; set; }
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A condition on a row, given as a function from field name to display text.</summary>
    public abstract class CriteriaOperator
    {
        internal abstract bool Fit(Func<string, string> text);
    }

    /// <summary>All operands must fit (And).</summary>
    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(params CriteriaOperator[] operands)
        {
            Operands.AddRange(operands);
        }

        public List<CriteriaOperator> Operands { get; } = new List<CriteriaOperator>();

        internal override bool Fit(Func<string, string> text) => Operands.All(o => o.Fit(text));
    }

    /// <summary>The field's display text equals the value, ignoring case.</summary>
    public class BinaryOperator : CriteriaOperator
    {
        private readonly string field;
        private readonly object value;

        public BinaryOperator(string propertyName, object value)
        {
            field = propertyName;
            this.value = value;
        }

        internal override bool Fit(Func<string, string> text) =>
            string.Equals(text(field), Convert.ToString(value), StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>The find term: a field contains (or starts with) the text, ignoring case.</summary>
    internal class FindOperator : CriteriaOperator
    {
        private readonly string[] fields;
        private readonly string find;
        private readonly bool startsWith;

        public FindOperator(string[] fields, string find, bool startsWith)
        {
            this.fields = fields;
            this.find = find;
            this.startsWith = startsWith;
        }

        internal override bool Fit(Func<string, string> text) => fields.Any(f =>
        {
            var i = text(f).IndexOf(find, StringComparison.OrdinalIgnoreCase);
            return startsWith ? i == 0 : i >= 0;
        });

        public override string ToString() =>
            (startsWith ? "StartsWith" : "Contains") + $"([DxFts_{string.Join("_", fields)}], '{find}')";
    }
}
