namespace HASP {
    /// <summary>
    /// Values are set explicitly, so reordering members keeps each numeric feature value.
    /// </summary>
    public enum EclipseFeatures { 
        ZennoRia2_Standard = 1, // ZennoRia2 standard setup
        ZennoRia3_Standard = 2 
    }
}
