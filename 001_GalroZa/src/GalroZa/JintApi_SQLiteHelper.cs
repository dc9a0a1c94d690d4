namespace GalroZa
{

    public partial class JintApi
    {
        public partial class JintApi_SQLiteHelper
        {
          
        }
    }

}
