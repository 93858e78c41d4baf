/*
 * Holds a column name, a display name and a Type for one report column. The constructor requires
 * all three, throwing ArgumentNullException for a null or empty string or a null type.
 */
using System;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Infrastructure.Reporting
{
    public class HeaderInfo
    {
        private string columnName = string.Empty;
        private string displayName = string.Empty;
        private Type dataType;

        public HeaderInfo(string columnName, string displayName, Type dataType)
        {
            if (string.IsNullOrEmpty(columnName))
            {
                throw new ArgumentNullException("columnName", "columnName cannot be empty");
            }

            if (string.IsNullOrEmpty(displayName))
            {
                throw new ArgumentNullException("displayName", "displayName cannot be empty");
            }

            // The Type is checked for null only, so any type, including object, is accepted.
            if (dataType == null)
            {
                throw new ArgumentNullException("dataType", "dataType cannot be empty");
            }

            // Validation happens only here; the property setters below assign any value, including
            // null or empty.
            this.columnName = columnName;
            this.displayName = displayName;
            this.dataType = dataType;
        }

        public string ColumnName
        {
            get { return this.columnName; }
            set { this.columnName = value; }
        }

        public string DisplayName
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        public Type DataType
        {
            get { return this.dataType; }
            set { this.dataType = value; }
        }
    }
}
