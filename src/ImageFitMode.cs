// ImageFitMode.cs: 로고를 그림 상자에 맞추는 방식을 정의합니다.

namespace LogoSelect
{
    enum ImageFitMode
    {
        KeppAspectRatioToFit,   // 0: keep the logo's ratio and fit it in the box
        StretchToFit,           // fill the whole box
        ScaleToSize             // percent of the logo's own size from the top-left corner
    }
}
