/*
 * Data holder for one person: name, surname and age, all settable.
 */
namespace Contracts.Models
{
    public class Contact
    {
        public string Name { get; set; }
        public string Surname { get; set; }
        public int Age { get; set; }
    }
}
