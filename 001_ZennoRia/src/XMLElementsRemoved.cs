using System.Collections.Generic;

internal class XMLElementsRemoved{ 
    /// <summary>
    /// Static map from string to int; null until assigned, so assign before use.
    /// </summary>
    internal static Dictionary<string, int> Elements;
}
