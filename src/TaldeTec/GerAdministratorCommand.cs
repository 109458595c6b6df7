/*
 * Plain class with no members, and with no ViewModelCommand base.
 */
namespace TaldeTec
{
    public class GerAdministratorCommand
    {
    }
}
