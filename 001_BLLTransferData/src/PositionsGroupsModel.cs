namespace BLL.TransferData
{
    internal class PositionsGroupsModel
{
}
}
