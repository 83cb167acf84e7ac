namespace NetSurfer
{
    /// <summary>
    /// FTP操作状态
    /// </summary>
    public enum EnumFtpRnt
    {
        /// <summary>
        /// 操作完成
        /// </summary>
        OP_OK = 0,
        /// <summary>
        /// 没有找到文件
        /// </summary>
        OP_NOFILE =1,
        /// <summary>
        /// 退出
        /// </summary>
        OP_QUIT = 2,
        /// <summary>
        /// 发生异常
        /// </summary>
        OP_EXCEPTION = 3


    }
}
