/*
 * Holds one person's contact and profile fields, and ListPersons lets one instance also carry
 * further persons of the same type.
 */
using System.Collections.Generic;

namespace Assistance.Models
{
    public class clsPersons
    {
        public int PersonID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PhoneNumber { get; set; }
        public string Address { get; set; }
        public string Email { get; set; }
        public string Gender { get; set; }
        public string Picture { get; set; }
        public bool Baptism { get; set; }
        public List<clsPersons> ListPersons { get; set; }
    }
}
