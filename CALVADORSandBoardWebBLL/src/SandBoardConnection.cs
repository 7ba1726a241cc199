namespace CALVADOR.SandBoard.Web.BLL
{
    public class SandBoardConnection
    {
        /// <summary>
        /// Builds a SandBoardEntities context for the database of the competition region stored in
        /// the session.
        /// </summary>
        public static SandBoardEntities ReturnSandBoardEntities()
        {
            // Used as is when no region is chosen: the SandBoardEntities entry of the
            // configuration, the default database 新沙盘.
            string connectionString = "name=SandBoardEntities";


            // Only a missing region falls back to the string above: no HttpContext, session,
            // session value or WisdomEntities config entry (NullReferenceException), or the ""
            // that the pages store (FormatException). A chosen region that can't be read raises
            // its error, so no game data goes to the default database instead.
            try
            {
                string wisdomConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["WisdomEntities"].ToString();
                B赛区 bll = new B赛区();
                //与当前赛区名称相匹配的数据库标识值
                var v赛区 = bll.GetAllbyID(int.Parse(System.Web.HttpContext.Current.Session["ConnectionString"].ToString()));
                // The order of the replacements matters. "=Wisdom_old;" must be swapped for the
                // region's database name first, because the second Replace would otherwise turn it
                // into "SandBoards_old" and the first would no longer match. For example, with
                // 数据库标识 "A1", "Initial Catalog=Wisdom_old;" becomes "Initial Catalog=A1;". The
                // second Replace then renames every remaining "Wisdom", including the metadata
                // resource names. It also renames any "Wisdom" inside the region's database name.
                connectionString = wisdomConnectionString.Replace("=Wisdom_old;", "=" + v赛区.数据库标识 + ";").Replace("Wisdom", "SandBoards");
            }
            catch (System.NullReferenceException) { }
            catch (System.FormatException) { }
            return new SandBoardEntities(connectionString);




        }
    }
}
