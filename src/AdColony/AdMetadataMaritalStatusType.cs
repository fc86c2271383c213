/*
 * Marital status values for ad metadata; Unknown is 0 and the default.
 */
namespace AdColony
{
    using System;

    public enum AdMetadataMaritalStatusType
    {
        Unknown,
        Single,
        Married
    }
}
