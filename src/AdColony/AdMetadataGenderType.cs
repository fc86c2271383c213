/*
 * Gender values for ad metadata, with Unknown as 0 and therefore the default.
 */
namespace AdColony
{
    public enum AdMetadataGenderType
    {
        Unknown,
        Male,
        Female
    }
}
