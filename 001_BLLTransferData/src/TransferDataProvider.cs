/*
 * Declares an empty provider class with only a parameterless constructor.
 */
using DAL.TransferData;
using DAL.DestinationTransfer;
using Models.Admin;

namespace BLL.TransferData
{
    public class TransferDataProvider
    {
        public TransferDataProvider()
        {

        }

    }

}
