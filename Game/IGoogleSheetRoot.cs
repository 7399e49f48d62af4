/*
 * Contract for a sheet root that takes its worksheets as Unity ScriptableObject instances.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IGoogleSheetRoot
{
    void SetWorkSheets(IEnumerable<ScriptableObject> worksheets);
}
