/// <summary>
/// Ids of VariableBaseMap rows that the code reads by name.
/// </summary>
public class Variable
{
    // highest member level a family can ask for when setting its join condition
    public const int MAX_MEMBER_LEVEL = 38;
}
