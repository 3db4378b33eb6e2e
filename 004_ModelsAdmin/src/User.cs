/*
 * Holds a user's account data, a RememberMe flag, language and skin strings, Arabic and English
 * descriptions, an image both as a string and as a byte array, and an OldPassword next to
 * Password.
 */
using Models.Admin.Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace Models.Admin
{
    public class User
    {
        public int UserId { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }
        public bool IsActive { get; set; }
        public int? EmployeeId { get; set; }

        public int? CompanyId { get; set; }

        /// <summary>
        /// IsAdmin is a Byte, while CompanyId, SecurityGroupId and UserTypeId are nullable and may
        /// be left unset.
        /// </summary>
        public Byte IsAdmin { get; set; }

        public bool RememberMe { get; set; }
        public int? SecurityGroupId { get; set; }

        public int? UserTypeId { get; set; }
        public string Lang { get; set; }
        public string Skin { get; set; }
        public string DescriptionAr { get; set; }
        public string DescriptionEn { get; set; }
        public string UserImage { get; set; }
        public byte[] UserFile { get; set; }
        public string OldPassword { get; set; }
    }
}
