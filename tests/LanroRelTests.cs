/*
 * Tests the fixed-width file validator with autogiro (AG) and salary (KI) files. Records are built
 * as 80-column strings and written to a temp file in ISO-8859-1 with CRLF line ends. ValidateFile
 * then either collects messages (false) or throws at the first failure (true). The tests check the
 * error row, field name and code. They also unit-test FixedLengthField extraction, the
 * single-field validators and MoveContents summing.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using LanroRel;
using Xunit;

public class LanroRelTests
{
    const string Bg = "0005555552";
    /// <summary>
    /// The AG header is record type 01, an eight-digit date, the word AUTOGIRO, 44 blanks, six
    /// digits and the ten-digit bankgiro.
    /// </summary>
    static readonly string AgHeader = Rec("01", "20261214", "AUTOGIRO", new string(' ', 44), "123456", Bg);
    static readonly string KiHeader = Rec("01", "261214", "  ", "LÖN", new string(' ', 46), "SEK", "000123", Bg);

    static string Rec(params string[] parts)
    {
        // PadRight never shortens, so adding "X" to a full record gives 81 characters, which the
        // length tests rely on.
        return string.Concat(parts).PadRight(80);
    }

    static string Ag32(string date)
    {
        // The date part is eight characters. The tests also pass "GENAST  " with two trailing
        // blanks to fill it.
        return Rec("32", date, "0", "    ", "0000000000001001", "000000010000", Bg, "INVOICE 1");
    }

    static string Ki35(string amount)
    {
        return Rec("35", "261225", "    ", "0000001234567890", amount);
    }

    static string Ki09(string total, string count)
    {
        return Rec("09", "261214", new string(' ', 20), total, count);
    }

    static FileValidator Validate(bool expected, params string[] records)
    {
        string path = Path.GetTempFileName();
        // Latin-1 keeps "LÖN" at one byte per character, so the KI header stays 80 bytes. A CRLF
        // also ends the last record.
        File.WriteAllText(path, string.Join("\r\n", records) + "\r\n", Encoding.GetEncoding("iso-8859-1"));
        FileValidator validator = new FileValidator();
        Assert.Equal(expected, validator.ValidateFile(path, false));
        return validator;
    }

    static void AssertError(FileValidator validator, int row, string field, string error)
    {
        // Only the first collected error is checked.
        ValidationRecordMessage m = validator.GetMessageList().GetErrorAt(0);
        Assert.Equal(new object[] { ValidationRecordStatus.Error, row, field, error },
            new object[] { m.GetStatus(), m.GetRow(), m.GetFieldName(), m.GetMessage() });
    }

    [Fact]
    public void ValidatesAutogiroFileAndListsItsBankgiroNumber()
    {
        // A valid file still yields one message. It carries the header's bankgiro with the leading
        // zeros dropped, so "0005555552" becomes "5555552".
        FileValidator validator = Validate(true, AgHeader, Ag32("20261220"), Ag32("GENAST  "));
        Assert.Equal(0, validator.GetErrorCount());
        Assert.Equal(1, validator.GetMessageList().GetMessageCount());
        Assert.Equal("5555552", validator.GetMessageList().GetMessageAt(0).GetFieldData());

        // Month 13 and day 32 are rejected. The raw field text is kept as the message data.
        validator = Validate(false, AgHeader, Ag32("20261332"));
        AssertError(validator, 2, "Betalningsdag", "StringError");
        Assert.Equal("20261332", validator.GetMessageList().GetErrorAt(0).GetFieldData());
    }

    [Fact]
    public void ValidatesSalaryFileSumsAndCounts()
    {
        // The end record must match the payment records: 15000 + 12500 = 27500 over 2 records.
        Validate(true, KiHeader, Ki35("000000015000"), Ki35("000000012500"), Ki09("000000027500", "000002"));
        // A total of 15001 against 15000 fails, and the error sits on row 3, the 09 end record.
        AssertError(Validate(false, KiHeader, Ki35("000000015000"), Ki09("000000015001", "000001")), 3, "", "SumError");
        AssertError(Validate(false, KiHeader, Ki35("000000015000"), Ki09("000000015000", "000002")), 3, "", "CountError");
        // A second header where a payment record belongs is reported as StartStopError.
        AssertError(Validate(false, KiHeader, KiHeader, Ki09("000000000000", "000000")), 3, "", "StartStopError");
        // Without a 09 record the error lands on the last row, 2.
        AssertError(Validate(false, KiHeader, Ki35("000000015000")), 2, "", "EndRecError");
    }

    [Fact]
    public void ThrowsOnFirstFailureWhenAsked()
    {
        string path = Path.GetTempFileName();
        File.WriteAllLines(path, new[] { AgHeader, Ag32("2026133x") });
        // With throwOnError true, a bad field throws FieldValidationException carrying the row and
        // field name. An overlong record throws FileValidationException instead.
        FieldValidationException field = Assert.Throws<FieldValidationException>(() => new FileValidator().ValidateFile(path, true));
        Assert.Equal(2, field.Row);
        Assert.Equal("Betalningsdag", field.FieldName);

        File.WriteAllLines(path, new[] { AgHeader, Ag32("20261220") + "X" });
        Assert.Equal(2, Assert.Throws<FileValidationException>(() => new FileValidator().ValidateFile(path, true)).Row);
    }

    [Fact]
    public void KnowsAutogiroAndSalaryFileTypes()
    {
        FileValidator validator = new FileValidator();
        Assert.Equal(2, validator.GetFileTypesCount());
        // The types are listed in order, AG at index 0 and KI at index 1.
        Assert.Equal("AG", validator.GetFileType(0));
        Assert.Equal("KI", validator.GetFileType(1));
    }

    [Fact]
    public void UnknownFileOrRecordTypeAndOverlongRecordAreErrors()
    {
        // An unrecognised first record fails as a file type on row 1. Record type 77 after a valid
        // header fails on row 2.
        AssertError(Validate(false, "99 nothing"), 1, "", "FileTypeError");
        AssertError(Validate(false, AgHeader, Rec("77")), 2, "", "RecordTypeError");
        AssertError(Validate(false, AgHeader, Ag32("20261220") + "X"), 2, "", "RecordLengthError");
    }

    [Fact]
    public void FixedLengthFieldFormats()
    {
        string record = "AB00120 X ";
        // Start and end are 1-based and inclusive: (3, 6) takes characters 3 to 6 of "AB00120 X ",
        // which is "0012".
        Assert.Equal("0012", new FixedLengthField(3, 6, "f", FixedLengthField.FieldFormat.None, new NoValidation()).GetFieldData(record));
        Assert.Equal("120 X ", new FixedLengthField(3, 10, "f", FixedLengthField.FieldFormat.TrimLeadingZeros, new NoValidation()).GetFieldDataFormated(record));
        // End 12 lies past the 10-character record, so the field is clipped to " X ", and trimming
        // gives "X".
        Assert.Equal("X", new FixedLengthField(8, 12, "f", FixedLengthField.FieldFormat.TrimBlanks, new NoValidation()).GetFieldDataFormated(record));
        Assert.Equal(12, new FixedLengthField(3, 6, "f", FixedLengthField.FieldFormat.TrimLeadingZeros, new NoValidation()).GetFieldFormatedLong(record));
        // "00" loses both zeros to trimming and converts to 0.
        Assert.Equal(0, new FixedLengthField(3, 4, "f", FixedLengthField.FieldFormat.TrimLeadingZeros, new NoValidation()).GetFieldFormatedLong(record));
    }

    static bool Valid(ValidateFieldBase validator, string data)
    {
        string error;
        return validator.ValidateField(data, out error);
    }

    [Fact]
    public void ValidatorEdgeCases()
    {
        // This is a Luhn check. "18" works out as 8 + 1×2 = 10. The header's bankgiro gives 2 +
        // (1+5)×3 = 20 because each doubled 5 becomes 1, and a final 3 makes it 21.
        Assert.True(Validators.IsModulo10("18"));
        Assert.False(Validators.IsModulo10("8"));
        Assert.False(Validators.IsModulo10("0005555553"));
        // The check takes YYMMDD or YYYYMMDD and honours leap years, so 2024-02-29 passes and
        // 2023-02-29 fails. Seven digits are rejected.
        Assert.True(Validators.IsDate("261231") && Validators.IsDate("20240229"));
        Assert.False(Validators.IsDate("20230229") || Validators.IsDate("2612311"));
        // Both 12- and 10-digit forms pass, but 11 digits fail.
        Assert.True(Valid(new PersonNrValidation(), "196408233234") && Valid(new PersonNrValidation(), "6408233234"));
        Assert.False(Valid(new PersonNrValidation(), "64082332341"));
        ValidateFieldBase genast = new Or(new DateValidation(), new StringValidation("GENAST  "));
        Assert.True(Valid(genast, "GENAST  ") && Valid(genast, "20261220"));
        // The string alternative matches exactly, so "GENAST" without its two blanks fails both
        // branches.
        Assert.False(Valid(genast, "GENAST"));
        Assert.True(Valid(new OrEmptyValidation(new Modulo10Validation()), "   "));
        // The upper bound 8 is inclusive, and an 11-digit value fails instead of overflowing into
        // range.
        Assert.True(Valid(new NumericRangeValidation(0, 8), "8"));
        Assert.False(Valid(new NumericRangeValidation(0, 8), "9") || Valid(new NumericRangeValidation(0, 8), "99999999999"));
        Assert.True(Valid(new PeriodKodValidation(0, 8), "8"));
        Assert.False(Valid(new PeriodKodValidation(0, 8), "") || Valid(new PeriodKodValidation(0, 8), "99999999999"));
        Assert.True(Valid(new ShortDateValidation(), "1231"));
        // The format is MMDD, so month 13 and non-digits fail.
        Assert.False(Valid(new ShortDateValidation(), "12AB") || Valid(new ShortDateValidation(), "1300"));
    }

    [Fact]
    public void MoveContentsAddsBlockSumsIntoFileSumsAndClearsBlock()
    {
        ContextData key = new ContextData();
        key.SetVal(ContextData.ContextType.Category, "Löner");
        Hashtable file = new Hashtable();
        Hashtable block = new Hashtable();
        // Each entry gets its own copy of the key. Looking up file[key] with the original only
        // works if ContextData compares by value.
        block.Add(key.Copy(), new PaymentsInfo(2, 300));
        FileValidator.MoveContents(file, block);
        block.Add(key.Copy(), new PaymentsInfo(1, 50));
        // The second move adds 1 payment and 50 to the stored 2 and 300, giving 3 and 350, and
        // leaves the block empty.
        FileValidator.MoveContents(file, block);
        Assert.Empty(block);
        PaymentsInfo sum = (PaymentsInfo)file[key];
        Assert.Equal(new long[] { 3, 350 }, new long[] { sum.count, sum.amount });
    }
}
