// Stand-in for the AutoCAD host's Sheet Set type library.
namespace Interop.ACSMCOMPONENTS20Lib
{
    public interface IAcSmObjectId
    {
        string GetHandle();
    }

    public interface IAcSmDatabase
    {
        IAcSmObjectId GetObjectId();
    }

    public class AcSmObjectId : IAcSmObjectId
    {
        private readonly string m_Handle;

        public AcSmObjectId(string handle)
        {
            m_Handle = handle;
        }

        public string GetHandle()
        {
            return m_Handle;
        }
    }

    public class AcSmDatabase : IAcSmDatabase
    {
        private static int m_LastHandle;

        private readonly AcSmObjectId m_Id = new AcSmObjectId((++m_LastHandle).ToString("X"));

        public IAcSmObjectId GetObjectId()
        {
            return m_Id;
        }
    }
}
