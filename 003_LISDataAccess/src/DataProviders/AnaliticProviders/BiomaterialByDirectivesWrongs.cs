namespace LISDataAccess.DataProviders.AnaliticProviders
{
    /// <summary>
    /// Values are negative. The comments on the members name the reasons.
    /// </summary>
    public enum BiomaterialByDirectivesWrongs
    {
        // more than one sample is in selected directives
        MoreThenOneSample = -1,
        // selected directives has directive lines with different biomaterials
        DifferentBiomaterials = -2
    }
}
