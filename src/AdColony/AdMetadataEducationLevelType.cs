/*
 * Lists education levels for ad metadata; Unknown is 0, so it is the default value.
 */
namespace AdColony
{
    public enum AdMetadataEducationLevelType
    {
        Unknown,
        GradeSchool,
        SomeHighSchool,
        HighSchool,
        SomeCollege,
        AssociateDegree,
        BachelorDegree,
        GraduateDegree
    }
}
