/*
 * Contract for parsed data that takes its entries as an untyped, non-generic enumerable.
 */
using System.Collections;

public interface IParsedData
{
    void SetEntries(IEnumerable entries);
}
