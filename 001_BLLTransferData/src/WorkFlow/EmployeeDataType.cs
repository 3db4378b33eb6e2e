/*
 * Describes an employee data field by column name, a byte data-type code, an integer code and one
 * boolean flag.
 */
using DAL.DestinationTransfer;
using Models.Admin;

namespace BLL.TransferData.WorkFlow
{
    public class EmployeeDataType// WF_EmployeeDataType
    {
        public string ColumnName { get; set; }
        public byte DataType { get; set; }
        public bool IsFromEmployeeExtend { get; set; }
        public int EmployeeDataTypeCode { get; set; }
    }/*End of ///**EmployeeDataType*/

}
