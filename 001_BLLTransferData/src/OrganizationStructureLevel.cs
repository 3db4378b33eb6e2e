/*
 * Members run from 68 to 74, so a default 0 matches none of them.
 */
namespace BLL.TransferData
{
    public enum OrganizationStructureLevel
    {
        Default = 68,
        Org9 = 69,
        Org8 = 70,
        Org7 = 71,
        Org6 = 72,
        Org5 = 73,
        Org4 = 74,
    }
}
