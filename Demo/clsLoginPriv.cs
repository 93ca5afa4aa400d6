/*
 * Holds a user's ID, name and password with one boolean flag per access area. The constructor
 * calls Reset, so a new instance starts with empty strings and every flag off. SetAdmin overwrites
 * all fields with a fixed admin identity and every flag on.
 */
namespace Demo
{
    class clsLoginPriv
    {
        public string ID;
        public string Name;
        public string Password;

        public bool Produce;   /* 生产权限 */
        public bool Test;      /* 测试权限 */
        public bool Repair;    /* 维修权限 */
        public bool QC;        /* QC权限 */
        public bool Shipping;  /* 出货权限 */
        /// <summary>
        /// Shipping_1 shares Shipping's comment, and both Reset and SetAdmin set the two together.
        /// </summary>
        public bool Shipping_1; /* 出货权限 */
        public bool admin;     /* 管理员权限 */
        public bool MotherboardOutsourcing;    /* 主板外包权限 */

        public clsLoginPriv()
        {
            Reset();
        }

        /// <summary>
        /// Returns the object to the same state a new instance has, with no access granted.
        /// </summary>
        public void Reset()
        {
            ID = "";
            Name = "";
            Password = "";
            Produce = false;
            Test = false;
            Repair = false;
            QC = false;
            Shipping = false;
            Shipping_1 = false;
            admin = false;
            MotherboardOutsourcing = false;
        }

        /* 指定admin权限 */
        public void SetAdmin()
        {
            ID = "0";
            Name = "admin";
            Password = "";
            Produce = true;
            Test = true;
            Repair = true;
            QC = true;
            Shipping = true;
            Shipping_1 = true;
            admin = true;
            MotherboardOutsourcing = true;
        }
   }
}
