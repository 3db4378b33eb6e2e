/*
 * Empty partial class; its constructor does nothing and it holds no data.
 */
namespace DAL.DestinationTransfer
{
    public partial class Class1
    {
        public Class1()
        {

        }
    }
}
