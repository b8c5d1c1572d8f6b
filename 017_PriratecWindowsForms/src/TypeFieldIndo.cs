using System.Collections.Generic;

namespace Priratec.Windows.Forms
{
    //字段信息
    public  class TypeFieldIndo
    {
        //字段的名称
        public string FldName { get; set; }
        //字段的检查窗口ID
        public string QueryWinId { get; set; }
        //字段检查窗口的补出字段列表,多个字段以‘;’ 分隔
        public string QueryWinReturnField { get; set; }
        //字段检查窗口的过滤器
        public string QueryWinFilter { get; set; }
        //字段的关联字段
        public List<string> FldRelation { get; set; }
        //字段是否需要检查： N不需要，Y需要
        public string  CheckUnder{ get; set;}

    }
}
