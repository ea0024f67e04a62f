/*
 * Names the tables a migration can address, each on its own bit, so a set of them fits in one
 * integer.
 */
namespace AutoMate.BPAServer.Migration.v11
{
    public enum Tables
    {
        /// <summary>
        /// The 23 values are distinct powers of two up to 0x400000, so Folders | Tasks is 3 and
        /// each bit can be tested on its own.
        /// </summary>
        Folders = 0x00000001,
        Tasks = 0x00000002,
        Processes = 0x00000004,
        Workflows = 0x00000008,
        Triggers = 0x00000010,

        Users = 0x00000020,
        UserGroups = 0x00000040,

        Agents = 0x00000080,
        AgentGroups = 0x00000100,
        AgentProperties = 0x00000200,

        WorkflowProperties = 0x00000400,
        TaskProperties = 0x00000800,
        ItemPermissions = 0x00001000,
        SystemPermissions = 0x00002000,
        GeneralEvents = 0x00004000,
        ExecutionEvents = 0x00008000,

        WorkflowItemProperties = 0x00010000,
        ServerProperties = 0x00020000,

        Exclusions = 0x00040000,
        ApiPermissions = 0x00080000,

        Instances = 0x00100000,
        Credentials = 0x00200000,

        VaultConnections = 0x00400000
    }
}
