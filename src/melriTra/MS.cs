namespace melriTra
{
    /// <summary>
    /// 한글 메시지 박스 처리 방식
    /// </summary>
    public static class MS
    {
        /// <summary>
        /// SetMessageBoxMode에 넘기는 값
        /// </summary>
        public enum MessageBoxMode
        {
            AllModal = 1
        }
    }
}
