/*
 * Two records: one maps a table field to its Chinese and translated text, and the other names
 * table fields to filter.
 */
using System;

//翻译对照表
public class LanguageExportStruct : ViSealedData
{
    public string TableName;
    public Int32 FieldID;
    public string FieldName;
    public string ChineseFieldContent;
    public string TranslateFieldContent;

};

//语言过滤表
public class LanguageFilterStruct : ViSealedData
{
    public string TableName;
    public string FieldName;
};
