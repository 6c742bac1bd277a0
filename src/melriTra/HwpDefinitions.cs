namespace velvetixPOP
{
    /// <summary>
    /// 한글 자동화에서 공통으로 쓰는 값
    /// </summary>
    public static class HwpDefinitions
    {
        /// <summary>
        /// 호출하는 프로그램이 정하는 한글 버전 (예: "2020"), 정하기 전에는 빈 문자열
        /// </summary>
        public static string hwpCurVersion4auto = string.Empty;

        /// <summary>
        /// 개인정보보호로 가려진 항목 수
        /// </summary>
        public static int PrivateInfoCount = 0;

        /// <summary>
        /// hwpCurVersion4auto가 해당 연도로 시작하면 true
        /// </summary>
        public static class HwpVersion
        {
            public static bool V2014 { get { return hwpCurVersion4auto.StartsWith("2014"); } }
            public static bool V2018 { get { return hwpCurVersion4auto.StartsWith("2018"); } }
            public static bool V2020 { get { return hwpCurVersion4auto.StartsWith("2020"); } }
            public static bool V2022 { get { return hwpCurVersion4auto.StartsWith("2022"); } }
        }
    }

    #region 한글 파라미터 값
    /// <summary>
    /// 메시지 무시 여부
    /// </summary>
    public enum IgnoreMessage
    {
        YES = 1
    }

    /// <summary>
    /// 찾기 방향
    /// </summary>
    public enum SearchDirection
    {
        ALL = 2
    }

    /// <summary>
    /// 찾을 문자열 무시 여부
    /// </summary>
    public enum IgnoreFindString
    {
        NO = 0
    }

    /// <summary>
    /// 찾기 방식
    /// </summary>
    public enum FindType
    {
        Normal = 0
    }

    /// <summary>
    /// 개인정보보호 암호 사용 여부
    /// </summary>
    public enum PasswordOnOff
    {
        ON = 1
    }
    #endregion
}
