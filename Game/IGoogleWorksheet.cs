/*
 * Contract for a worksheet that takes its rows as an untyped, non-generic enumerable of entries.
 */
using System.Collections;

public interface IGoogleWorksheet
{
    void SetEntries(IEnumerable entries);
}
