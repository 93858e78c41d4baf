using System;
using System.Collections.Generic;

namespace Welbetor.IA.iPCS.CENTUMVP.HIS.TP.DifferenceWindow.Infrastructure.Reporting
{
    /// <summary>
    /// Reporting Writer Interface
    /// </summary>
    public interface IReportWriter : IDisposable
    {
        /// <summary>
        /// Closes the file.
        /// </summary>
        void CloseFile();

        /// <summary>
        /// Writes the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        void Write<T>(T item);

        /// <summary>
        /// Writes the specified items.
        /// </summary>
        /// <param name="items">The items.</param>
        void Write<T>(IList<T> items);
    }
}
