using uFrame.Kernel;

namespace Assets.Code.Grade.Services
{
    public class GradeRecordServices : SystemService
    {
    }
}
