/*
 * Pairs an original machine name with a replacement name; either may be null.
 */
namespace Common.Entities;

public class MachineNameMap
{
    public int Id { get; set; }

    public string? OriginalName { get; set; }

    public string? NewMachineName { get; set; }
}
