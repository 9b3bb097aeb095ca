/*
 * The status a machine reports; New is the zero value and therefore the default.
 */
namespace Common.Entities;

public enum MachineStatus
{
    New,
    Alert
}
