/*
 * The value kinds are numbered 1 to 7, so a default 0 matches no member.
 */
using System;

namespace BLL.TransferData.WorkFlow
{
    public enum DataTypeConfig
    {
        Boolean = 1,
        Integer = 2,
        Decimal = 3,
        String = 4,
        Date = 5,
        DropDown = 6,
        Password = 7
    }

}
