/// <summary>
/// Told the data of the HorizontalScrollItemPrefab that was tapped.
/// </summary>
public interface HorizontalScrollItemClickCallable {
    void onClick(object data);
}
