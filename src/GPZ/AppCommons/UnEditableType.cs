namespace GPZ.AppCommons
{
    /// <summary>
    /// 是否可编辑
    /// </summary>
    public enum UnEditableType
    {
        否 = 0,
        是 = 1
    }
}
