/*
 * Holds unit-test parameters as public string fields, most in B/E-suffixed pairs, with no behavior
 * of their own.
 */
namespace Priratec.Windows.Forms
{
    public class UnitTextPara
    { 
        //与单元测试相关的参数定义，
        /// <summary>
        /// 用于设置过滤参数的控件
        /// </summary>
        public string txtCardIDB;
        public string txtCardIDE;
        public string txtYGNOB;
        public string txtYGNOE;
        public string dtDateB;
        public string dtDateE;
        public string gridBody;
    }
}
