/*
 * Tests FileController against settings XML: each test wraps its body in a settings root, writes
 * it to a new temp file and calls Initiate before use. The cases cover substitution and padding by
 * product, start and end posts with and without arguments, substitution order, and settings
 * without posts.
 */
using System.IO;
using FenroLio;
using Xunit;

public class FenroLioTests
{
    static string Settings(string body)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "<settings>" + body + "</settings>");
        return path;
    }

    static FileController Controller(string body)
    {
        FileController controller = new FileController();
        controller.Initiate(Settings(body));
        return controller;
    }

    [Fact]
    public void ValidateFileContentReplacesSequencesThenPadsLines()
    {
        FileController controller = Controller(
            "<filetype name='BGC'>6</filetype><sequence substitute='X'><c>9</c></sequence>");
        // "bgc" matches filetype BGC, of length 6. The tab becomes lowercase x, giving "a x",
        // padded to "a x   ". The blank line is dropped, and the 7-character line is kept whole.
        // Each line ends with CRLF.
        Assert.Equal("a x   \r\nbcdefgh\r\n", controller.ValidateFileContent("bgc", "a \t\r\n\r\nbcdefgh"));
    }

    [Fact]
    public void ApplyStartEndPostFillsArgumentsAndKeepsPlaceholders()
    {
        FileController controller = Controller(
            "<startpost><t>S_$arg1</t><t>-$arg2</t></startpost><endpost><t>E_$arg1</t></endpost>");
        Arguments start = new Arguments();
        start.Add("one");
        start.Add("two");
        Arguments end = new Arguments();
        end.Add("three");
        Assert.Equal("S one-two\r\nbody\r\nE three", controller.ApplyStartEndPost("body", start, end));
        // Within a post the t elements are joined, and "S_" comes out as "S ". With null arguments
        // the placeholders stay, and a body already ending in CRLF gets no second one.
        Assert.Equal("S $arg1-$arg2\r\nbody\r\nE $arg1", controller.ApplyStartEndPost("body\r\n", null, null));
    }

    [Fact]
    public void UnknownProductOnlyReplacesAndEmptyProductSkipsPadding()
    {
        FileController controller = Controller(
            "<filetype name='LB'>4</filetype><sequence substitute='Q'><c>65</c><c>66</c></sequence>");
        // With an unknown or empty product, the characters 65 then 66 together become one
        // lowercase q. Blank lines are kept and nothing is padded.
        Assert.Equal("xq\r\n\r\ny", controller.ValidateFileContent("other", "xAB\r\n\r\ny"));
        Assert.Equal("xq\r\n\r\ny", controller.ValidateFileContent("", "xAB\r\n\r\ny"));
    }

    [Fact]
    public void SequencesApplyInFileOrderWithLowercasedSubstitutes()
    {
        FileController controller = Controller(
            "<sequence substitute='B'><c>65</c></sequence><sequence substitute='C'><c>98</c></sequence>");
        // Substitutions run in file order on the previous result: "Ab" becomes "bb", then "cc".
        Assert.Equal("cc", controller.ValidateFileContent("", "Ab"));
    }

    [Fact]
    public void SettingsWithoutPostsGiveEmptyPosts()
    {
        FileController controller = Controller("<filetype name='LB'>4</filetype>");
        // With no posts configured, empty start and end lines still surround the body.
        Assert.Equal("\r\nbody\r\n", controller.ApplyStartEndPost("body", null, null));
    }
}
