/*
 * Serves an employee self-service income-tax declaration screen. One view action fills ViewBag
 * with the signed-in employee's details and a financial-year list, and JSON actions read and save
 * exemption lines, previous-employment income, monthly rent (HRA), other income and let-out or
 * self-occupied house property. Save actions follow one order: first confirm the posted EmployeeId
 * matches the ESSEmployee held in Session["objESSEmployee"], then ask
 * EmployeeTDSExemptionManagement whether the declaration is locked for that employee and year, and
 * only then call the data-access class. Existing exemption lines, including deletes, are also
 * checked through SessionEmployeeTDSExemptionYear, which reads the stored row's owner and year.
 * Refusals come back as a ResponseResult with false and a message, except in the grid read, which
 * answers HTTP 403.
 */
using System;
using System.Web.Mvc;
using SmartOfficeStoreProcedureLibrary.DataAccessLayer;
using Kendo.Mvc.UI;
using SmartOfficeStoreProcedureLibrary.Models;
using System.Collections.Generic;
using System.Linq;
using eTimeMate_Library.Data_Access_Layler;
using SmartOfficePayroll.Models;
using ESSEmployee = eTimeMate_Library.ClassObj.ESSEmployee;
using Staff = eTimeMate_Library.ClassObj.Staff;

namespace SmartOfficePayroll.Controllers
{
    /// <summary>
    /// Holds no fields. Each action creates its own management objects, so the session entry is the
    /// only state shared between requests.
    /// </summary>
    public class EmployeeTDSExemptionController : Controller
    {

        /// <summary>
        /// Reads the employee id from the session entry rather than from the request, so the page
        /// always describes the signed-in employee.
        /// </summary>
        public ActionResult EmployeeITDeclaration()
        {
            int iEmployeeId = 0;
            ESSEmployee objESSEmployee = (Session["objESSEmployee"] as ESSEmployee);
            iEmployeeId = objESSEmployee.EmployeeId;

            SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement objListDAL = new SmartOfficeStoreProcedureLibrary.DataAccessLayer.ListManagement();

            // Loads the "FinancialYear" select list into ViewBag for the page's year choice.
            ViewBag.FinancialYearList = objListDAL.GetSelectList("FinancialYear", "", "", "", false, false, false, "");

            EmployeeDAL objEmployeeDAL = new EmployeeDAL();
            Staff objEmployee = objEmployeeDAL.GetEmployeeDetails(iEmployeeId);

            ViewBag.EmployeeId = objEmployee.EmployeeId;
            ViewBag.EmployeeCode = objEmployee.EmployeeCode;
            ViewBag.EmployeeName = objEmployee.EmployeeName;
            // DOJ goes through Convert.ToDateTime and is shown as a two-digit day, short month
            // name and four-digit year, for example 05-Jan followed by the year.
            ViewBag.DOJ = Convert.ToDateTime(objEmployee.DOJ).ToString("dd-MMM-yyyy"); ;

            return View();
        }


        /// <summary>
        /// Returns the exemption lines for one employee and year in the Kendo DataSourceResult
        /// shape (Data plus Total) that a Kendo grid reads. A request for another employee gets
        /// HTTP 403 instead of JSON.
        /// </summary>
        public ActionResult EmployeeTDSExemptionIndexAsyc(int EmployeeId = 0, int FinancialYear = 0)
        {
            if (!IsSessionEmployee(EmployeeId))
            {
                // Unlike the other read actions, refusal here is a bare status code, not a
                // ResponseResult.
                return new HttpStatusCodeResult(403);
            }
            EmployeeTDSExemptionManagement service = new EmployeeTDSExemptionManagement();
            var model = service.GetEmployeeTDSExemptionDetails(EmployeeId, FinancialYear);

            // Drops the line with TDSExemptionId 1 and every line in the "B. Deduction Under
            // Section 24" category. Total is counted after this filter, so it matches the rows
            // actually sent.
            model = model.FindAll(obj => obj.TDSExemptionId != 1 && obj.ExemptionCategory != "B. Deduction Under Section 24");

            var result = new DataSourceResult()
            {
                Data = model,
                Total = model.Count
            };
            // AllowGet is needed because MVC refuses to return JSON to a GET request without it.
            return Json(result, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Save Employee TDS Exemption.
        /// </summary>
        [HttpPost]
        public JsonResult AdddEdit(EmployeeTDSExemption objEmployeeTDSExemption)
        {
            // && binds tighter than ||. A request is refused when the posted EmployeeId is not the
            // session employee's, or when it edits an existing line (non-zero id) whose stored
            // year differs from the posted FinancialYear. A line owned by someone else yields 0
            // from SessionEmployeeTDSExemptionYear, so with posted year Y it fails because 0 is
            // not Y.
            if (!IsSessionEmployee(objEmployeeTDSExemption.EmployeeId) || objEmployeeTDSExemption.EmployeeTDSExemptionId != 0 && SessionEmployeeTDSExemptionYear(objEmployeeTDSExemption.EmployeeTDSExemptionId) != objEmployeeTDSExemption.FinancialYear) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
            try
            {
                // Model validation runs after the ownership check, so an unauthorised request is
                // refused before its validation errors are reported.
                if (ModelState.IsValid)
                {
                    // Single saves record the declared amount as the actual amount, overwriting
                    // any ActualAmount posted with the line.
                    objEmployeeTDSExemption.ActualAmount = objEmployeeTDSExemption.DeclaredAmount;

                    EmployeeTDSExemptionManagement service = new EmployeeTDSExemptionManagement();
                    // The lock is looked up per employee and financial year; when it is set,
                    // nothing is written.
                    bool IsITDeclarationLocked = service.IsITDeclarationLocked(objEmployeeTDSExemption.EmployeeId, objEmployeeTDSExemption.FinancialYear);
                    if (IsITDeclarationLocked)
                    {
                        return Json(new ResponseResult<bool, string>(false, "IT Declaration has been locked for the selected financial year."));
                    }

                    // EmployeeTDSExemptionId 0 marks a new line. Any other value updates the
                    // stored line that passed the owner-and-year check above.
                    if (objEmployeeTDSExemption.EmployeeTDSExemptionId == 0)
                    {
                        service.AddEmployeeTDSExemption(objEmployeeTDSExemption);
                    }
                    else
                    {
                        service.UpdateEmployeeTDSExemption(objEmployeeTDSExemption);
                    }
                    // On success the client receives a redirect URL to this controller's Index
                    // action rather than a message.
                    return Json(new ResponseResultWithRedirect<bool, string>(true, Url.Action("Index", "EmployeeTDSExemption")));
                }
                else
                {
                    // Joins every model-state error message into one newline-separated string, so
                    // two failed fields give a two-line message.
                    var message = string.Join(Environment.NewLine, ModelState.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage));

                    return Json( new ResponseResult<bool, string>(false, message));
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the lock check or the data layer reach the caller only as their
                // message text.
                return Json(new ResponseResult<bool, string>(false, ex.Message));
            }
        }

        [HttpPost]
        public JsonResult SubmitEmployeeITDeclaration(List<EmployeeTDSExemption> objEmployeeTDSExemptionList)
        {
            // The first line supplies the employee and year for the single lock check made for the
            // whole batch.
            EmployeeTDSExemption objEmployeeTDSExemption = objEmployeeTDSExemptionList[0];
            // Refuses the whole batch if any one line fails the same owner-and-year test AdddEdit
            // applies, so nothing is written when one line is not the signed-in employee's.
            if (objEmployeeTDSExemptionList.Exists(obj => !IsSessionEmployee(obj.EmployeeId) || obj.EmployeeTDSExemptionId != 0 && SessionEmployeeTDSExemptionYear(obj.EmployeeTDSExemptionId) != obj.FinancialYear)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));

            EmployeeTDSExemptionManagement tds = new EmployeeTDSExemptionManagement();
            bool IsITDeclarationLocked = tds.IsITDeclarationLocked(objEmployeeTDSExemption.EmployeeId, objEmployeeTDSExemption.FinancialYear);
            if (IsITDeclarationLocked)
            {
                return Json(new ResponseResult<bool, string>(false, "IT Declaration has been locked for the selected financial year."));
            }

            TDSExemptionManagement objTDSExemption = new TDSExemptionManagement();
            objTDSExemption.GetTExemtipnCateGrorywithMaxValues();
            foreach (EmployeeTDSExemption objEmployeeTDSExemptionTemp in objEmployeeTDSExemptionList)
            {
                // Unlike AdddEdit, an ActualAmount that is already set is kept. It is filled from
                // DeclaredAmount only when it is 0 and the declared amount is positive: actual 0
                // with declared 5000 becomes 5000, while actual 3000 stays 3000.
                if (objEmployeeTDSExemptionTemp.ActualAmount == 0 && objEmployeeTDSExemptionTemp.DeclaredAmount > 0)
                {
                    objEmployeeTDSExemptionTemp.ActualAmount = objEmployeeTDSExemptionTemp.DeclaredAmount;
                }


                // Lines are written in list order. An exception from the data layer is not caught
                // in this action and stops the loop at that line.
                if (objEmployeeTDSExemptionTemp.EmployeeTDSExemptionId == 0)
                {

                    tds.AddEmployeeTDSExemption(objEmployeeTDSExemptionTemp);
                }
                else
                {
                    tds.UpdateEmployeeTDSExemption(objEmployeeTDSExemptionTemp);
                }
            }

            return Json(new ResponseResult<bool, string>(true, "Declaration submitted successfully."));
        }

        /// <summary>
        /// Delete receives only the line id, so ownership and financial year both come from the
        /// stored row.
        /// </summary>
        public JsonResult Delete(int EmployeeTDSExemptionId = 0)
        {
            try
            {
                EmployeeTDSExemptionManagement service = new EmployeeTDSExemptionManagement();
                int FinancialYear = SessionEmployeeTDSExemptionYear(EmployeeTDSExemptionId);
                // A result of 0 covers both a missing row and a row owned by another employee.
                if (FinancialYear == 0) return Json(new ResponseResult<bool, string>(false, "Not authorised."), JsonRequestBehavior.AllowGet);
                // The lock is looked up for the session employee, who is the row's owner once the
                // check above has passed.
                if (service.IsITDeclarationLocked((Session["objESSEmployee"] as ESSEmployee).EmployeeId, FinancialYear))
                {
                    return Json(new ResponseResult<bool, string>(false, "IT Declaration has been locked for the selected financial year."), JsonRequestBehavior.AllowGet);
                }
                service.DeleteEmployeeTDSExemption(EmployeeTDSExemptionId);
                return Json(new ResponseResult<bool, string>(true, "EmployeeTDSExemption Deleted Successfullt."), JsonRequestBehavior.AllowGet);
            }
            catch (Exception ex)
            {
                return Json(new ResponseResult<bool, string>(false, ex.Message), JsonRequestBehavior.AllowGet);
            }
        }


        /// <summary>
        /// Loads previous-employment income for one employee and year, wrapped with a true flag in
        /// ResponseResultWithData.
        /// </summary>
        public JsonResult EmployeePreviousEmployment(int EmployeeId = 0, int FinancialYear = 0)
        {
            // Refusal is a JSON ResponseResult with false, not the 403 used by the grid read.
            if (!IsSessionEmployee(EmployeeId)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
            PreviousEmploymentIncomesManagement service = new PreviousEmploymentIncomesManagement();
            PreviousEmploymentIncomes model = service.GetPreviousEmploymentIncomesDetails(EmployeeId, FinancialYear);

            return Json(new ResponseResultWithData<bool, PreviousEmploymentIncomes>(true, model));
        }

        [HttpPost]
        public JsonResult EmployeePreviousEmployment_Click(PreviousEmploymentIncomes objPreviousEmploymentIncomes)
        {
            try
            {
                EmployeeTDSExemptionManagement service = new EmployeeTDSExemptionManagement();
                if (!IsSessionEmployee(objPreviousEmploymentIncomes.EmployeeId)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
                // The lock is checked against the posted employee and year before anything is
                // saved.
                bool IsITDeclarationLocked = service.IsITDeclarationLocked(objPreviousEmploymentIncomes.EmployeeId, objPreviousEmploymentIncomes.FinancialYear);
                if (IsITDeclarationLocked)
                {
                    return Json(new ResponseResult<bool, string>(false, "IT Declaration has been locked for the selected financial year."));
                }

                PreviousEmploymentIncomesManagement objPreviousEmploymentIncomesManagement = new PreviousEmploymentIncomesManagement();
                // This action saves through UpdatePreviousEmploymentIncomes alone; it has no
                // separate insert branch.
                objPreviousEmploymentIncomesManagement.UpdatePreviousEmploymentIncomes(objPreviousEmploymentIncomes);
                return Json(new ResponseResult<bool, string>(true, "Previous Employment DetailsSaved Successfully."));
            }
            catch (Exception ex)
            {
                return Json(new ResponseResult<bool, string>(false, ex.Message));
            }
        }

        /// <summary>
        /// The returned model is SmartOfficeStoreProcedureLibrary.Models.EmployeeMonthlyRentPaid.
        /// The save action binds eTimeMate_Library.ClassObj.EmployeeMonthlyRentPaid, which is a
        /// separate type with the same name, hence the full names.
        /// </summary>
        public JsonResult EmployeeHRADeclaration(int EmployeeId = 0, int FinancialYear = 0)
        {
            if (!IsSessionEmployee(EmployeeId)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
            EmployeeTDSExemptionManagement service = new EmployeeTDSExemptionManagement();
            SmartOfficeStoreProcedureLibrary.Models.EmployeeMonthlyRentPaid model = service.GetEmployeeMonthlyRentPaid(EmployeeId, FinancialYear);

            return Json(new ResponseResultWithData<bool, SmartOfficeStoreProcedureLibrary.Models.EmployeeMonthlyRentPaid>(true, model));
        }

        [HttpPost]
        public JsonResult SubmitEmployeeHRADeclaration_Click(eTimeMate_Library.ClassObj.EmployeeMonthlyRentPaid objEmployeeMonthlyRentPaid)
        {
            EmployeeTDSExemptionManagement objEmployeeTDSExemptionManagement = new EmployeeTDSExemptionManagement();
            // The ownership check comes before the lock lookup, and neither is inside a try block.
            if (!IsSessionEmployee(objEmployeeMonthlyRentPaid.EmployeeId)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
            bool IsITDeclarationLocked = objEmployeeTDSExemptionManagement.IsITDeclarationLocked(objEmployeeMonthlyRentPaid.EmployeeId, objEmployeeMonthlyRentPaid.FinancialYear);
            if (IsITDeclarationLocked)
            {
                return Json(new ResponseResult<bool, string>(false, "IT Declaration has been locked for the selected financial year."));
            }

            // Writes twelve monthly rows, each labelled with a month abbreviation, a hyphen and a
            // calendar year. For FinancialYear Y the labels run Apr-Y through Dec-Y and then
            // Jan-(Y+1) to Mar-(Y+1), so the year starts in April. Each call passes the month's
            // declared amount in both amount positions, followed by that month's metro flag.
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Apr-" + objEmployeeMonthlyRentPaid.FinancialYear, objEmployeeMonthlyRentPaid.AprMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.AprMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.AprMonthIsMetro);
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "May-" + objEmployeeMonthlyRentPaid.FinancialYear, objEmployeeMonthlyRentPaid.MayMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.MayMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.MayMonthIsMetro);
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Jun-" + objEmployeeMonthlyRentPaid.FinancialYear, objEmployeeMonthlyRentPaid.JunMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.JunMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.JunMonthIsMetro);
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Jul-" + objEmployeeMonthlyRentPaid.FinancialYear, objEmployeeMonthlyRentPaid.JulMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.JulMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.JulMonthIsMetro);
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Aug-" + objEmployeeMonthlyRentPaid.FinancialYear, objEmployeeMonthlyRentPaid.AugMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.AugMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.AugMonthIsMetro);
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Sep-" + objEmployeeMonthlyRentPaid.FinancialYear, objEmployeeMonthlyRentPaid.SepMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.SepMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.SepMonthIsMetro);
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Oct-" + objEmployeeMonthlyRentPaid.FinancialYear, objEmployeeMonthlyRentPaid.OctMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.OctMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.OctMonthIsMetro);
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Nov-" + objEmployeeMonthlyRentPaid.FinancialYear, objEmployeeMonthlyRentPaid.NovMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.NovMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.NovMonthIsMetro);
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Dec-" + objEmployeeMonthlyRentPaid.FinancialYear, objEmployeeMonthlyRentPaid.DecMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.DecMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.DecMonthIsMetro);
            // The parentheses force integer addition before string concatenation. Without them,
            // "Jan-" + Y + 1 would append the digit 1 to the year text.
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Jan-" + (objEmployeeMonthlyRentPaid.FinancialYear + 1), objEmployeeMonthlyRentPaid.JanMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.JanMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.JanMonthIsMetro);
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Feb-" + (objEmployeeMonthlyRentPaid.FinancialYear + 1), objEmployeeMonthlyRentPaid.FebMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.FebMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.FebMonthIsMetro);
            objEmployeeTDSExemptionManagement.AddEmployeeMonthlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), "Mar-" + (objEmployeeMonthlyRentPaid.FinancialYear + 1), objEmployeeMonthlyRentPaid.MarMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.MarMonthRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.MarMonthIsMetro);
            // After the months, one yearly row is written, keyed by the financial year as text,
            // again with the declared total in both amount positions.
            objEmployeeTDSExemptionManagement.AddEmployeeYearlyRentPaid(objEmployeeMonthlyRentPaid.EmployeeId.ToString(), objEmployeeMonthlyRentPaid.FinancialYear.ToString(), objEmployeeMonthlyRentPaid.YearlyRentPaidDeclaredAmount, objEmployeeMonthlyRentPaid.YearlyRentPaidDeclaredAmount);

            // The success message is returned only after all thirteen writes complete; an
            // exception from any write ends the action at that point.
            return Json(new ResponseResult<bool, string>(true, "HRA Declaration submitted successfully."));
        }

        /// Other Income
        public JsonResult EmployeeOtherIncome(int EmployeeId = 0, int FinancialYear = 0)
        {
            // Returns the other-income record for one employee and year, after the same
            // session-owner check.
            if (!IsSessionEmployee(EmployeeId)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
            EmployeeOtherIncomeManagement service = new EmployeeOtherIncomeManagement();
            EmployeeOtherIncome model = service.GetEmployeeOtherIncomeDetails(EmployeeId, FinancialYear);

            return Json(new ResponseResultWithData<bool, EmployeeOtherIncome>(true, model));
        }

        [HttpPost]
        public JsonResult EmployeeOtherIncome_Click(EmployeeOtherIncome objEmployeeOtherIncome)
        {
            try
            {
                EmployeeTDSExemptionManagement service = new EmployeeTDSExemptionManagement();
                if (!IsSessionEmployee(objEmployeeOtherIncome.EmployeeId)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
                bool IsITDeclarationLocked = service.IsITDeclarationLocked(objEmployeeOtherIncome.EmployeeId, objEmployeeOtherIncome.FinancialYear);
                if (IsITDeclarationLocked)
                {
                    return Json(new ResponseResult<bool, string>(false, "IT Declaration has been locked for the selected financial year."));
                }

                EmployeeOtherIncomeManagement objEmployeeOtherIncomeManagement = new EmployeeOtherIncomeManagement();
                // Other income is saved only after both the owner check and the lock check pass.
                objEmployeeOtherIncomeManagement.UpdateEmployeeOtherIncome(objEmployeeOtherIncome);
                return Json(new ResponseResult<bool, string>(true, "Employee Other Income Saved Successfully."));
            }
            catch (Exception ex)
            {
                return Json(new ResponseResult<bool, string>(false, ex.Message));
            }
        }

        /// Employee Previous Employment calculations
        [HttpGet]
        public JsonResult CalculateRawTaxCessPreviousEmployment(int IncomeTax)
        {
            // Splits a tax figure into three integers: a base amount (IncomeTax ×
            // 0.970873786407767, rounded by Convert.ToInt32), the remainder, and a third entry
            // fixed at 0. For IncomeTax 10300 the base is 10000 and the remainder 300. For 1000,
            // the product 970.87 rounds to 971, leaving 29.
            int dRawTax = Convert.ToInt32(IncomeTax * 0.970873786407767);
            // Computing the second value as a difference keeps the first two summing exactly to
            // IncomeTax, however the first was rounded.
            int dEductionCess = IncomeTax - dRawTax;
            int dEductionSuchrataxCess = 0;
            List<int> objList = new List<int>();
            objList.Add(dRawTax);
            objList.Add(dEductionCess);
            objList.Add(dEductionSuchrataxCess);
            // Returned as a bare JSON array [base, remainder, 0] rather than a ResponseResult, and
            // reachable by GET through AllowGet.
            return Json(objList, JsonRequestBehavior.AllowGet);

        }

        /// Let Out and Self Occupied Property
        [HttpPost]
        public JsonResult EmployeeLetOutHouseProperty_Click(EmployeeLetOutHouseProperty objEmployeeLetOutHouseProperty)
        {
            try
            {
                EmployeeTDSExemptionManagement service = new EmployeeTDSExemptionManagement();
                if (!IsSessionEmployee(objEmployeeLetOutHouseProperty.EmployeeId)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
                // As with the other saves, the lock is checked for the posted employee and year
                // before writing.
                bool IsITDeclarationLocked = service.IsITDeclarationLocked(objEmployeeLetOutHouseProperty.EmployeeId, objEmployeeLetOutHouseProperty.FinancialYear);
                if (IsITDeclarationLocked)
                {
                    return Json(new ResponseResult<bool, string>(false, "IT Declaration has been locked for the selected financial year."));
                }

                EmployeeOtherIncomeManagement objEmployeeOtherIncomeManagement = new EmployeeOtherIncomeManagement();
                // Let-out property is saved through EmployeeOtherIncomeManagement, not through the
                // TDS exemption service used for the lock check.
                objEmployeeOtherIncomeManagement.UpdateEmployeeLetOutHouseProperty(objEmployeeLetOutHouseProperty);
                return Json(new ResponseResult<bool, string>(true, "Employee Let Out Saved Successfully."));
            }
            catch (Exception ex)
            {
                return Json(new ResponseResult<bool, string>(false, ex.Message));
            }
        }

        [HttpPost]
        public JsonResult EmployeeSelfOccupiedHouseProperty_Click(EmployeeSelfOccupiedHouseProperty objEmployeeSelfOccupiedHouseProperty)
        {
            try
            {
                EmployeeTDSExemptionManagement service = new EmployeeTDSExemptionManagement();
                if (!IsSessionEmployee(objEmployeeSelfOccupiedHouseProperty.EmployeeId)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
                bool IsITDeclarationLocked = service.IsITDeclarationLocked(objEmployeeSelfOccupiedHouseProperty.EmployeeId, objEmployeeSelfOccupiedHouseProperty.FinancialYear);
                if (IsITDeclarationLocked)
                {
                    return Json(new ResponseResult<bool, string>(false, "IT Declaration has been locked for the selected financial year."));
                }

                // A date left at DateTime.MinValue, the default when the form value is absent or
                // could not be bound, is rejected. These checks run after the lock check, so a
                // locked year reports the lock first.
                if (objEmployeeSelfOccupiedHouseProperty.ConstructionCompletionDate == DateTime.MinValue)
                {
                    return Json(new ResponseResult<bool, string>(false, "Please Enter valid Construction Completion Date."));
                }

                if (objEmployeeSelfOccupiedHouseProperty.PosessionDate == DateTime.MinValue)
                {
                    return Json(new ResponseResult<bool, string>(false, "Please Enter valid Posession Date."));
                }

                EmployeeOtherIncomeManagement objEmployeeOtherIncomeManagement = new EmployeeOtherIncomeManagement();
                // Saved only when both dates are set. Like the let-out save, it goes through
                // EmployeeOtherIncomeManagement.
                objEmployeeOtherIncomeManagement.UpdateEmployeeSelfOccupiedHouseProperty(objEmployeeSelfOccupiedHouseProperty);
                return Json(new ResponseResult<bool, string>(true, "Employee Self Occupied Saved Successfully."));
            }
            catch (Exception ex)
            {
                return Json(new ResponseResult<bool, string>(false, ex.Message));
            }
        }

        public JsonResult EmployeeLetOutProperty(int EmployeeId = 0, int FinancialYear = 0)
        {
            if (!IsSessionEmployee(EmployeeId)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
            EmployeeOtherIncomeManagement service = new EmployeeOtherIncomeManagement();
            EmployeeLetOutHouseProperty model = service.GetEmployeeLetOutHousePropertyDetails(EmployeeId, FinancialYear);

            // Repair and maintenance is recomputed on every read as 30% of income from the
            // property minus municipal tax paid, replacing the loaded value. For example, income
            // 120000 and tax 20000 give 30000.
            model.RepairMaintainceCharge = (model.IncomeFromHP - model.MuncipalTaxPaid) * (Convert.ToDecimal(0.30));
            // A tax larger than the income would make the figure negative, so it is floored at 0.
            if (model.RepairMaintainceCharge < 0)
            {
                model.RepairMaintainceCharge = 0;
            }
            return Json(new ResponseResultWithData<bool, EmployeeLetOutHouseProperty>(true, model));
        }

        public JsonResult EmployeeSelfOccupiedProperty(int EmployeeId = 0, int FinancialYear = 0)
        {
            if (!IsSessionEmployee(EmployeeId)) return Json(new ResponseResult<bool, string>(false, "Not authorised."));
            EmployeeOtherIncomeManagement service = new EmployeeOtherIncomeManagement();
            // Returns the stored self-occupied property details as they are, with no
            // recalculation, unlike the let-out read.
            EmployeeSelfOccupiedHouseProperty model = service.GetEmployeeSelfOccupiedHousePropertyDetails(EmployeeId, FinancialYear);

            return Json(new ResponseResultWithData<bool, EmployeeSelfOccupiedHouseProperty>(true, model));
        }

        /// <summary>
        /// True only when a session employee exists and its id equals the given one. With no
        /// session entry every check fails, so these actions refuse the request.
        /// </summary>
        private bool IsSessionEmployee(int EmployeeId)
        {
            ESSEmployee objSessionEmployee = (Session["objESSEmployee"] as ESSEmployee);
            return objSessionEmployee != null && objSessionEmployee.EmployeeId == EmployeeId;
        }

        /// <summary>The financial year of the declaration line when it is the signed-in employee's, else 0.</summary>
        private int SessionEmployeeTDSExemptionYear(int EmployeeTDSExemptionId)
        {
            // A parameterised query reads the owner and year of one PRoll_EmployeeTDSExemption row
            // by its id; only row 0 of the result is used.
            var dtEmployeeTDSExemption = new EmployeeTDSExemptionManagement().Query("select EmployeeId, FinancialYear from PRoll_EmployeeTDSExemption where EmployeeTDSExemptionId=@Id", "@Id", EmployeeTDSExemptionId);
            // Returns the row's FinancialYear only when a row exists and its EmployeeId is the
            // session employee's; otherwise it returns 0, which callers treat as a refusal or a
            // year mismatch.
            return dtEmployeeTDSExemption.Rows.Count > 0 && IsSessionEmployee(Convert.ToInt32(dtEmployeeTDSExemption.Rows[0]["EmployeeId"])) ? Convert.ToInt32(dtEmployeeTDSExemption.Rows[0]["FinancialYear"]) : 0;
        }
    }
}
