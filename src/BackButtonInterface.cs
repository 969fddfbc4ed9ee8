/// <summary>
/// Screens with a back action; SceneBaseBehavior calls it when Escape is pressed.
/// </summary>
public interface BackButtonInterface {
    void onClickBack();
}
