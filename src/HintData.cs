/// <summary>
/// Hint table rows giving each hint's icon name, scale and text as raw strings by id.
/// </summary>
public class HintData : TableData<HintData>
{
    public string Get_icon(int id)
    {
        return Get(id, "icon");
    }

    public string Get_scale(int id)
    {
        return Get(id, "scale");
    }

    public string Get_text(int id)
    {
        return Get(id, "text");
    }
}
