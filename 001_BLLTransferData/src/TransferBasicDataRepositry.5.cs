/*
 * Copies lookup and reference rows from a source SQL Server database to a destination one with
 * Dapper, one table per method. Each method loads its rows from SourceConnection and disposes that
 * connection. It then opens DestinationConnection and, for each row, checks whether a row with the
 * same key already exists there, updating it if so and inserting it otherwise. Most methods load
 * only rows whose MDT is on or after getDate.Date, while ShiftsTypesTransfer loads every row.
 * Errors go to CreateErrorFileAndWritErro, either per row or for the whole method, so no method
 * throws to its caller.
 */
using BLL.TransferData.WorkFlow;
using DAL;
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace BLL.TransferData
{
/// <summary>
/// Summary description for TransferBasicDataRepositry
/// </summary>
public partial class TransferBasicDataRepositry : BaseRepository
{
#region TransferData
/// <summary>
/// Upserts Military rows by MilitaryCode. New rows are inserted with their source MilitaryCode,
/// which is also copied into Serial, so a code keeps the same value in both databases.
/// </summary>
private void MilitaryTransfer()
{
try
{
// The empty list is replaced by the query result. If the source query throws, the outer catch logs
// it and nothing is written to the destination.
List<MilitaryDataModel> DataList = new List<MilitaryDataModel>();
// The source connection is disposed before the destination one is created, so only one connection
// is open at a time. Dapper opens a closed connection for the call and closes it afterwards.
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
// Dapper maps the selected columns to MilitaryDataModel properties by name. Taking .Date drops the
// time part, so a getDate of 14:30 still picks up rows modified from midnight of that day onward.
DataList = Scon.Query<MilitaryDataModel>("select * FROM dbo.Military where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
try
{
// Count() counts the rows returned rather than reading a value. One matching row gives 1 and takes
// the update branch, and no match gives 0 and takes the insert.
var result = Dcon.Query<int>("SELECT MilitaryCode from dbo.Military where MilitaryCode=@MilitaryCode ", new { MilitaryCode = item.MilitaryCode }).Count();
if (result > 0)
{
// The whole item is passed, but only the parameters named in the SQL are used. An update therefore
// changes just Name and Arabic_Name and leaves Serial as it was.
var sqlQuery = "Update dbo.Military  set Name=@Name,Arabic_Name=@Arabic_Name  where MilitaryCode=@MilitaryCode ";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

// IDENTITY_INSERT is turned on and off in the same batch on the same connection, so the explicit
// MilitaryCode can be written into the identity column. SQL Server allows it on for only one table
// per session at a time.
var sqlQuery = @"SET IDENTITY_INSERT dbo.Military ON INSERT INTO dbo.Military  (MilitaryCode,Name,Arabic_Name ,Serial) VALUES(@MilitaryCode,@Name,@Arabic_Name,@MilitaryCode ) SET IDENTITY_INSERT dbo.Military OFF";
var result1 = Dcon.Execute(sqlQuery, item);
}
}
catch (Exception e)
{
// Logs the failing row and moves on to the next item, so one bad row does not stop the rest of the
// table.
CreateErrorFileAndWritErro(e, " In MilitaryTransfer List on Time:  ");
}
}



}
}
catch (Exception e)
{
// Reached when the source query or the destination connection fails, which ends this table's
// transfer.
CreateErrorFileAndWritErro(e, " In MilitaryTransfer on Time:  ");
}
}
/// <summary>
/// Upserts CostCenter rows keyed by the string CostCenter code, copying Name, Arabic_Name and
/// ManagerCode. There is no identity handling, so inserts write the code as given.
/// </summary>
private void CostCenterTransfer()
{
try
{
List<CostCenterTransfer> DataList = new List<CostCenterTransfer>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
DataList = Scon.Query<CostCenterTransfer>("SELECT  CostCenter ,Name  ,Arabic_Name,ManagerCode from CostCenter where   MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
try
{


// Each "|" is prefixed with a backslash, so "A|B" becomes "A\|B". This escaped value is used only
// for the existence check; the update and insert below bind the unchanged item.CostCenter.
var vale = item.CostCenter.Replace("|", "\\|");

// COUNT(Name) returns a single number, read with FirstOrDefault. It counts only matching rows
// whose Name is not NULL.
var result = Dcon.Query<int>("SELECT count( Name) from dbo.CostCenter where CostCenter=@CostCenter", new { CostCenter = vale }).FirstOrDefault();
if (result > 0)
{
// Matches on the unescaped item.CostCenter, so every destination row with that code gets the new
// values.
var sqlQuery = @"Update dbo.CostCenter  set Name= @Name ,Arabic_Name=@Arabic_Name,ManagerCode=@ManagerCode  where CostCenter=@CostCenter";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

// Inserts all four loaded columns in a plain insert with no IDENTITY_INSERT.
var sqlQuery = @"INSERT INTO dbo.CostCenter  (CostCenter ,Name ,Arabic_Name,ManagerCode) VALUES(@CostCenter, @Name,@Arabic_Name,@ManagerCode)";
var result1 = Dcon.Execute(sqlQuery, item);
}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In CostCenterTransferList on Time:  ");
}
}


}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In CostCenterTransfer on Time:  ");
}
}
/// <summary>
/// Upserts HealthInsuranceTypes by HealthInsuranceTypeCode, including the Closed flag. There is no
/// try inside the loop, so the first row that throws ends the loop and the remaining rows are not
/// written in this run.
/// </summary>
private void HealthInsuranceTypeTransfer()
{
try
{
List<HealthInsuranceType> DataList = new List<HealthInsuranceType>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
// Closed is bracketed in every statement touching this table, and the mapped property is Closed.
DataList = Scon.Query<HealthInsuranceType>("SELECT  HealthInsuranceTypeCode ,Name  ,Arabic_Name,[Closed] from HealthInsuranceTypes where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
// Any count above zero takes the update branch.
var result = Dcon.Query<int>("SELECT  HealthInsuranceTypeCode from dbo.HealthInsuranceTypes where HealthInsuranceTypeCode=@HealthInsuranceTypeCode", new { HealthInsuranceTypeCode = item.HealthInsuranceTypeCode }).Count();
if (result > 0)
{
var sqlQuery = @"Update dbo.HealthInsuranceTypes  set Name= @Name ,Arabic_Name=@Arabic_Name ,[Closed]=@Closed where HealthInsuranceTypeCode=@HealthInsuranceTypeCode";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

// Switches IDENTITY_INSERT on and off around the insert so the source code is kept in the identity
// column.
var sqlQuery = @"SET IDENTITY_INSERT dbo.HealthInsuranceTypes ON INSERT INTO dbo.HealthInsuranceTypes  (HealthInsuranceTypeCode ,Name ,Arabic_Name,[Closed]) VALUES(@HealthInsuranceTypeCode, @Name,@Arabic_Name,@Closed) SET IDENTITY_INSERT dbo.HealthInsuranceTypes OFF";
var result1 = Dcon.Execute(sqlQuery, item);
}
}


}
}
catch (Exception e)
{
// Catches both load failures and the first per-row failure, since this method has only this one
// handler.
CreateErrorFileAndWritErro(e, " In HealthInsuranceType on Time:  ");
}
}
/// <summary>
/// Upserts RelativeTypes by RelativeTypeCode. As in HealthInsuranceTypeTransfer, a failing row
/// stops the loop and later rows are skipped.
/// </summary>
private void RelativeTypesTransfer()
{
try
{
List<RelativeTypes> DataList = new List<RelativeTypes>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
DataList = Scon.Query<RelativeTypes>("SELECT  RelativeTypeCode ,Name  ,Arabic_Name from RelativeTypes where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
// Selects the key only so the returned rows can be counted.
var result = Dcon.Query<int>("SELECT  RelativeTypeCode from dbo.RelativeTypes where RelativeTypeCode=@RelativeTypeCode", new { RelativeTypeCode = item.RelativeTypeCode }).Count();
if (result > 0)
{
var sqlQuery = @"Update dbo.RelativeTypes  set Name= @Name ,Arabic_Name=@Arabic_Name  where RelativeTypeCode=@RelativeTypeCode";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

// The identity switch uses the bracketed table name, and the insert keeps the source
// RelativeTypeCode.
var sqlQuery = @" SET IDENTITY_INSERT [dbo].[RelativeTypes] ON INSERT INTO dbo.RelativeTypes  (RelativeTypeCode ,Name ,Arabic_Name) VALUES(@RelativeTypeCode, @Name,@Arabic_Name) SET IDENTITY_INSERT [dbo].[RelativeTypes] OFF";
var result1 = Dcon.Execute(sqlQuery, item);
}
}


}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In RelativeTypes on Time:  ");
}
}
/// <summary>
/// Upserts Relatives rows by SerialAuto, copying names, birth dates, relative type and medical card
/// fields. Each row is caught separately.
/// </summary>
private void RelativesTransfer()
{
try
{
List<Relatives> DataList = new List<Relatives>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
// Uses select *, so every source column Dapper can map is loaded, including SerialAuto, Serial and
// EmployeeCode.
DataList = Scon.Query<Relatives>("SELECT  * from Relatives where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
try
{


// Matching is by SerialAuto. EmployeeCode is selected only to count the rows returned.
var result = Dcon.Query<int>("SELECT  EmployeeCode from dbo.Relatives where SerialAuto=@SerialAuto ", new { SerialAuto = item.SerialAuto }).Count();
if (result > 0)
{
// The update leaves Serial and EmployeeCode unchanged and rewrites the other listed fields on the
// row matching SerialAuto.
var sqlQuery = @"Update dbo.Relatives  set Name= @Name ,Arabic_Name=@Arabic_Name ,RelativeBirthDate=@RelativeBirthDate,RelativeBirthDateHijri=@RelativeBirthDateHijri,RelativeTypeCode=@RelativeTypeCode,MedicalCardNumber=@MedicalCardNumber,MedicalIssuePlace=@MedicalIssuePlace,MedicalIssueDate=@MedicalIssueDate,MedicalIssueDateHijri=@MedicalIssueDateHijri,MedicalExpireDate=@MedicalExpireDate,MedicalExpireDateHijri=@MedicalExpireDateHijri,MedicalTypeCode=@MedicalTypeCode where SerialAuto=@SerialAuto";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

// SerialAuto is not in the column list, so the value used for matching is not written by this
// insert.
var sqlQuery = @"INSERT INTO dbo.Relatives  (Serial,EmployeeCode ,Name ,Arabic_Name,RelativeBirthDate,RelativeBirthDateHijri,RelativeTypeCode,MedicalCardNumber,MedicalIssuePlace,MedicalIssueDate,MedicalIssueDateHijri,MedicalExpireDate,MedicalExpireDateHijri,MedicalTypeCode) VALUES(@Serial,@EmployeeCode, @Name,@Arabic_Name,@RelativeBirthDate,@RelativeBirthDateHijri,@RelativeTypeCode,@MedicalCardNumber,@MedicalIssuePlace,@MedicalIssueDate,@MedicalIssueDateHijri,@MedicalExpireDate,@MedicalExpireDateHijri,@MedicalTypeCode)";
var result1 = Dcon.Execute(sqlQuery, item);
}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In Relatives List on Time:  ");
}
}


}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In Relatives on Time:  ");
}
}
/// <summary>
/// Upserts ShiftsTypes by ShiftCode. The source query has no MDT filter, so every shift type is
/// re-read and rewritten on each run.
/// </summary>
private void ShiftsTypesTransfer()
{
try
{
List<ShiftsTypes> DataList = new List<ShiftsTypes>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
// Loads the whole table because there is no date parameter.
DataList = Scon.Query<ShiftsTypes>("SELECT  * from ShiftsTypes ").ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
try
{


var result = Dcon.Query<int>("SELECT  ShiftCode from dbo.ShiftsTypes where ShiftCode=@ShiftCode ", new { ShiftCode = item.ShiftCode }).Count();
if (result > 0)
{
// Over is bracketed while Closed is not. The update writes both shift time ranges, the working
// hours and the extend-to-next-day flag.
var sqlQuery = @"Update dbo.ShiftsTypes  set Name=@Name,Arabic_Name=@Arabic_Name,TimeRuleCode=@TimeRuleCode,ShiftTimeFrom=@ShiftTimeFrom,ShiftTimeTo=@ShiftTimeTo,ShiftColor=@ShiftColor,[Over]=@Over,Short=@Short,IgnoreShort=@IgnoreShort,Closed =@Closed,SplitShift=@SplitShift,ShiftTimeFrom2=@ShiftTimeFrom2,ShiftTimeTo2=@ShiftTimeTo2,WorkingHours=@WorkingHours,ExtendToNextDay=@ExtendToNextDay,CalculateExtraHoursWayCode=@CalculateExtraHoursWayCode ,ShiftTimeTypeCode=@ShiftTimeTypeCode     where ShiftCode=@ShiftCode";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

// Inserts the source ShiftCode without IDENTITY_INSERT.
var sqlQuery = @"INSERT INTO dbo.ShiftsTypes  (ShiftCode,Name,Arabic_Name,TimeRuleCode,ShiftTimeFrom,ShiftTimeTo,ShiftColor,[Over],Short,IgnoreShort,Closed ,SplitShift,ShiftTimeFrom2,ShiftTimeTo2,WorkingHours,ExtendToNextDay,CalculateExtraHoursWayCode,ShiftTimeTypeCode) VALUES(@ShiftCode,@Name,@Arabic_Name,@TimeRuleCode,@ShiftTimeFrom,@ShiftTimeTo,@ShiftColor,@Over,@Short,@IgnoreShort,@Closed ,@SplitShift,@ShiftTimeFrom2,@ShiftTimeTo2,@WorkingHours,@ExtendToNextDay,@CalculateExtraHoursWayCode,@ShiftTimeTypeCode)";
var result1 = Dcon.Execute(sqlQuery, item);
}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In ShiftsTypes List on Time:  ");
}
}


}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In ShiftsTypes on Time:  ");
}
}
/// <summary>
/// Upserts Org4 rows by Org4Code, copying the hierarchy fields FatherCode, ManagerCode and
/// Org4GroupCode.
/// </summary>
private void Org4Transfer()
{
try
{
List<Org4Model> DataList = new List<Org4Model>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
DataList = Scon.Query<Org4Model>("SELECT * from dbo.Org4 where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
try
{
var value= item.Org4Code.ToString();

// Org4GroupCode is selected only so the matching rows can be counted.
var result = Dcon.Query<int>("SELECT  Org4GroupCode from dbo.Org4  where Org4Code=@Org4Code", new { Org4Code = value }).Count();
if (result > 0)
{
// Updates the parent, manager and group links together with the names and Closed.
var sqlQuery = @"Update dbo.Org4  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed,FatherCode=@FatherCode,ManagerCode=@ManagerCode,Org4GroupCode=@Org4GroupCode where Org4Code=@Org4Code";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

var sqlQuery = @"INSERT INTO dbo.Org4  (Org4Code ,Name ,Arabic_Name,Closed,FatherCode,ManagerCode,Org4GroupCode) VALUES(@Org4Code, @Name, @Arabic_Name,@Closed,@FatherCode,@ManagerCode,@Org4GroupCode)";
var result1 = Dcon.Execute(sqlQuery, item);
}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In Org4TransferList on Time:  ");
}
}


}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In Org4Transfer on Time:  ");
}
}
/// <summary>
/// Upserts Org5 rows by Org5Code. It works the same way as Org4Transfer, except that the code is
/// passed to the lookup without conversion.
/// </summary>
private void Org5Transfer()
{
try
{
List<Org5Model> DataList = new List<Org5Model>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
DataList = Scon.Query<Org5Model>("SELECT * from dbo.Org5 where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
try
{


// Counts rows whose Org5Code matches, and any count above zero means update.
var result = Dcon.Query<int>("SELECT  Org5GroupCode from dbo.Org5  where Org5Code=@Org5Code", new { Org5Code = item.Org5Code }).Count();
if (result > 0)
{
var sqlQuery = @"Update dbo.Org5  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed,FatherCode=@FatherCode,ManagerCode=@ManagerCode,Org5GroupCode=@Org5GroupCode where Org5Code=@Org5Code";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

var sqlQuery = @"INSERT INTO dbo.Org5  (Org5Code ,Name ,Arabic_Name,Closed,FatherCode,ManagerCode,Org5GroupCode) VALUES(@Org5Code, @Name, @Arabic_Name,@Closed,@FatherCode,@ManagerCode,@Org5GroupCode)";
var result1 = Dcon.Execute(sqlQuery, item);
}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In Org5TransferList on Time:  ");
}
}


}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In Org5Transfer on Time:  ");
}
}
/// <summary>
/// Upserts Org6 rows by Org6Code, using the same existence check and field set as Org5Transfer.
/// </summary>
private void Org6Transfer()
{
try
{
List<Org6Model> DataList = new List<Org6Model>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
DataList = Scon.Query<Org6Model>("SELECT * from dbo.Org6 where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
try
{


// A count above zero leads to the update on the next branch.
var result = Dcon.Query<int>("SELECT  Org6GroupCode from dbo.Org6  where Org6Code=@Org6Code", new { Org6Code = item.Org6Code }).Count();
if (result > 0)
{
var sqlQuery = @"Update dbo.Org6  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed,FatherCode=@FatherCode,ManagerCode=@ManagerCode,Org6GroupCode=@Org6GroupCode where Org6Code=@Org6Code";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

var sqlQuery = @"INSERT INTO dbo.Org6  (Org6Code ,Name ,Arabic_Name,Closed,FatherCode,ManagerCode,Org6GroupCode) VALUES(@Org6Code, @Name, @Arabic_Name,@Closed,@FatherCode,@ManagerCode,@Org6GroupCode)";
var result1 = Dcon.Execute(sqlQuery, item);
}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In Org6TransferList on Time:  ");
}
}


}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In Org6Transfer on Time:  ");
}
}
/// <summary>
/// Upserts Org7 rows by Org7Code, using the same structure as the other Org methods.
/// </summary>
private void Org7Transfer()
{
try
{
List<Org7Model> DataList = new List<Org7Model>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
DataList = Scon.Query<Org7Model>("SELECT * from dbo.Org7 where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
try
{


// The existence check is by Org7Code, the same key used in the update's where clause.
var result = Dcon.Query<int>("SELECT  Org7GroupCode from dbo.Org7  where Org7Code=@Org7Code", new { Org7Code = item.Org7Code }).Count();
if (result > 0)
{
var sqlQuery = @"Update dbo.Org7  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed,FatherCode=@FatherCode,ManagerCode=@ManagerCode,Org7GroupCode=@Org7GroupCode where Org7Code=@Org7Code";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

var sqlQuery = @"INSERT INTO dbo.Org7  (Org7Code ,Name ,Arabic_Name,Closed,FatherCode,ManagerCode,Org7GroupCode) VALUES(@Org7Code, @Name, @Arabic_Name,@Closed,@FatherCode,@ManagerCode,@Org7GroupCode)";
var result1 = Dcon.Execute(sqlQuery, item);
}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In Org7TransferList on Time:  ");
}
}


}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In Org7Transfer on Time:  ");
}
}
/// <summary>
/// Upserts EmployeeGrades by EmployeeGradeCode, copying the names and Closed. Each row is caught
/// separately.
/// </summary>
private void EmployeeGradesTransfer()
{
try
{
List<EmployeeGrades> DataList = new List<EmployeeGrades>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
DataList = Scon.Query<EmployeeGrades>("SELECT * from dbo.EmployeeGrades where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
try
{


var result = Dcon.Query<int>("SELECT  EmployeeGradeCode from dbo.EmployeeGrades  where EmployeeGradeCode=@EmployeeGradeCode", new { EmployeeGradeCode = item.EmployeeGradeCode }).Count();
if (result > 0)
{
var sqlQuery = @"Update dbo.EmployeeGrades  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed  where EmployeeGradeCode=@EmployeeGradeCode";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

// Inserts the source code directly without IDENTITY_INSERT.
var sqlQuery = @"INSERT INTO dbo.EmployeeGrades  (EmployeeGradeCode ,Name ,Arabic_Name,Closed) VALUES(@EmployeeGradeCode, @Name, @Arabic_Name,@Closed)";
var result1 = Dcon.Execute(sqlQuery, item);
}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In EmployeeGradesTransferList on Time:  ");
}
}


}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In EmployeeGradesTransfer on Time:  ");
}
}
/// <summary>
/// Upserts SubContractGroups by SubContractGroupCode, copying the names and Closed. A failing row
/// is logged and skipped.
/// </summary>
private void SubContractGroupsTransfer()
{
try
{
List<SubContractGroups> DataList = new List<SubContractGroups>();
using (IDbConnection Scon = new SqlConnection(SourceConnection))
{
DataList = Scon.Query<SubContractGroups>("SELECT * from dbo.SubContractGroups where MDT>=@mdt", new { mdt = getDate.Date }).ToList();
}
using (IDbConnection Dcon = new SqlConnection(DestinationConnection))
{
foreach (var item in DataList)
{
try
{


var result = Dcon.Query<int>("SELECT  SubContractGroupCode from dbo.SubContractGroups  where SubContractGroupCode=@SubContractGroupCode", new { SubContractGroupCode = item.SubContractGroupCode }).Count();
if (result > 0)
{
var sqlQuery = @"Update dbo.SubContractGroups  set Name= @Name ,Arabic_Name=@Arabic_Name ,Closed=@Closed  where SubContractGroupCode=@SubContractGroupCode";
var result1 = Dcon.Execute(sqlQuery, item);
}
else
{

// Plain insert that keeps the source SubContractGroupCode.
var sqlQuery = @"INSERT INTO dbo.SubContractGroups  (SubContractGroupCode ,Name ,Arabic_Name,Closed) VALUES(@SubContractGroupCode, @Name, @Arabic_Name,@Closed)";
var result1 = Dcon.Execute(sqlQuery, item);
}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In SubContractGroupsTransferList on Time:  ");
}
}


}
}
catch (Exception e)
{
CreateErrorFileAndWritErro(e, " In SubContractGroupsTransfer on Time:  ");
}
}
#endregion
}
}
