namespace PtrJob.Classes
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Xml;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    partial class Genfuntions 
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a quoted SQL string literal. Null
        /// is returned unchanged.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }


        /// <summary>
        /// This  method is used for set per person tariff on grid against respective roomcode in the current guest checkin process 

        /// </summary> 
        /// <param name="PxNo">Pax will be provided in integer </param>
        /// <param name="RoomCode">RoomCode will be provided under which we need to lookup from the  roomrate master table </param>
        /// <param name="gd">Grid object for filling up the same with tariff amount</param>
        /// <param name="rindx">Row index where the tariff amount have to be filled for the respected guest under his roomcode </param>
        /// <param name="plcode">Rateplan code should be passed to get the rateplan rate from the  rateplan master table </param>
        /// <param name="isrent">Not used by this method </param>
        /// <param name="CmpCode">This parameter is companycode it will be zero if there is no company  , if it have a company code then tariff will be lookup                                              from company room rate table </param>
        public void SetTariffToPax(int PxNo, string RoomCode, DataGridView gd, int rindx, string plcode, decimal isrent, string CmpCode, DataGridView TaxTb)
        {
            try
            {
                // Reset first so a missing rate row or a failure leaves the global tariff at zero
                // and not at the previous guest's value.
                Glbvariables.trf = 0;
                string planrule = "";
                string SQL = "";
                DataTable dt = new DataTable();
                decimal Sval = 0, Tval = 0, Taxvalue = 0;
                decimal planrate = 0;


                // A null room code does not return here. It goes on to the query.
                if (RoomCode == "")    return;
                

                planrule = Glbvariables.PlanRule;
                // Must run before the tax loop, because it reloads Glbvariables.Taxes and makes
                // sure the tax grid has a column for each tax.
                TaxSettings(TaxTb);
                SQL = "Select * FROM Tab_Roomrate_Master Where RCode='" + SqlText(RoomCode) + "' AND BranchId='" + Glbvariables.BrId + "'";


                dt = new DataTable();

                // A null or empty company code is treated as "0", so the plain room rate table is
                // used.
                if (string.IsNullOrEmpty(CmpCode)) CmpCode = "0";
                if (CmpCode != "0")
                {
                    SQL = "Select * FROM Tab_Cmprate_Master Where RCode='" + SqlText(RoomCode) + "' AND BranchId='" + Glbvariables.BrId + "' AND CmpCode='" + SqlText(CmpCode) + "'";
                }

                dt = GetData(SQL);



                Sval = 0;

                Tval = 0;



                // The plan rate is taken with the full pax count, as is the plan amount below.
                planrate = ReturnPlanRate(plcode, PxNo);

                int NPAX = PxNo;

                // Only columns 3 to 6 hold per-pax rents (1 to 4 pax), so any larger count reads
                // the 4-pax column here and is repriced below.
                if (NPAX > 4) NPAX = 4;


                if (dt.Rows.Count > 0)
                {
                    switch (NPAX)
                    {
                        case 1:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[3].ToString());
                            break;
                        case 2:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[4].ToString());
                            break;
                        case 3:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[5].ToString());
                            break;
                        case 4:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[6].ToString());
                            break;
                    }

                    // For more than four pax: tariff = 1-pax rent + extra-person rent (column 8) ×
                    // (pax − column 14). For example, 6 pax with column 14 = 4, a 1-pax rent of
                    // 1000 and an extra rent of 300 gives 1000 + 300 × 2 = 1600.
                    if (PxNo > 4)
                    {
                        decimal PX1 = 0, PX2 = 0;
                        PX1 = Convert.ToDecimal(dt.Rows[0].ItemArray[3].ToString());  // 1 PAX RENT
                        int AchkNo = Convert.ToInt32(dt.Rows[0].ItemArray[14].ToString());
                        int ExPx = PxNo - AchkNo;  // Exceed Px
                        // When column 14 is at least the pax count, one extra person is still
                        // charged.
                        if (ExPx <= 0) ExPx = 1;
                        PX2 = Convert.ToDecimal(dt.Rows[0].ItemArray[8].ToString());
                        Sval = (PX1 + (PX2 * ExPx));
                    }


                    // "+" adds the plan rate to the tariff. Any other rule, including empty,
                    // subtracts it.
                    if (planrule == "+")
                    {
                        Sval += planrate;

                    }
                    else
                    {
                        Sval -= planrate;
                    }

                    Glbvariables.trf = Sval;
                    gd.Rows[rindx].Cells[3].Value = Sval;

                    // Tax is worked out on the tariff after the plan adjustment. Tax i goes into
                    // tax grid column i + 1, because column 0 is the grid's own first column.
                    for (int i = 0; i <= Glbvariables.Taxes.Count - 1; i++)
                    {
                        Tval = ReturnTaxPercent(Glbvariables.Taxes[i].ToString(), Sval);
                        TaxTb.Rows[rindx].Cells[i + 1].Value = Tval;
                        // ReturnTaxPercent sets TAXLCODE as a side effect, so it has to be read
                        // right after that call and before the next tax is computed.
                        TaxTb.Rows[rindx].Cells[i + 1].Tag = Glbvariables.TAXLCODE;
                        TaxTb.Rows[rindx].Cells[i + 1].ToolTipText = Glbvariables.TAXLCODE;
                        
                        Taxvalue += Tval;
                        Tval = 0;
                    }

                    gd.Rows[rindx].Cells[4].Value = Taxvalue;
                    gd.Rows[rindx].Cells[6].Value = ReturnPlanPercent(plcode, PxNo);

                    // Adds the tariff to the tax total. For example, a tariff of 2000 with 12% tax
                    // gives 240 + 2000 = 2240 in cell 7.
                    Taxvalue += Sval;

                    gd.Rows[rindx].Cells[7].Value = Taxvalue;
                    // Cell 8 is read back as it was just set. A null plan amount would throw, and
                    // the catch would leave the row partly filled.
                    gd.Rows[rindx].Cells[8].Value = (Taxvalue + Convert.ToDecimal(gd.Rows[rindx].Cells[6].Value));
                }

            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Reservation version of the tariff fill. Tax and rent are multiplied by the room
        /// quantity, and the global tariff is left at zero.
        /// </summary>
        public void SetTariffToGridForReservation(int PxNo, string RoomCode, DataGridView gd, int rindx, string plcode, decimal isrent, string CmpCode, DataGridView TaxTb, int roomqty)
        {
            try
            {
                string planrule = "";
                string SQL = "";
                DataTable dt = new DataTable();
                decimal Sval = 0, Tval = 0, Taxvalue = 0;

                if (RoomCode == "") return;


                planrule = Glbvariables.PlanRule;
                TaxSettings(TaxTb);
                SQL = "Select * FROM Tab_Roomrate_Master Where RCode='" + SqlText(RoomCode) + "' AND BranchId='" + Glbvariables.BrId + "'";


                dt = new DataTable();
                dt = GetData(SQL);



                Sval = 0;
                Tval = 0;

                // A pax count of zero is priced as two pax.
                if (PxNo == 0) PxNo = 2;

                decimal planrate = ReturnPlanRate(plcode, PxNo);


                if (dt.Rows.Count > 0)
                {
                    // Only 1 to 5 pax have a rent column here (columns 3 to 7). Any other count
                    // leaves the tariff at zero before the plan rate is applied.
                    switch (PxNo)
                    {
                        case 1:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[3].ToString());
                            break;
                        case 2:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[4].ToString());
                            break;
                        case 3:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[5].ToString());
                            break;
                        case 4:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[6].ToString());
                            break;
                        case 5:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[7].ToString());
                            break;
                    }


                    if (planrule == "+")
                    {
                        Sval += planrate;

                    }
                    else
                    {
                        Sval -= planrate;
                    }

                    // A quantity of zero is charged as one room.
                    if (roomqty == 0) roomqty = 1;

                    gd.Rows[rindx].Cells[3].Value = Sval;

                    for (int i = 0; i <= Glbvariables.Taxes.Count - 1; i++)
                    {
                        Tval = ReturnTaxPercent(Glbvariables.Taxes[i].ToString(), Sval);
                        // Tax is worked out per room and then multiplied. For example, a tariff of
                        // 2000 at 12% with 3 rooms gives 240 × 3 = 720.
                        Tval = Tval * roomqty;
                        TaxTb.Rows[rindx].Cells[i + 1].Value = Tval;
                        TaxTb.Rows[rindx].Cells[i + 1].Tag = Glbvariables.TAXLCODE;
                        TaxTb.Rows[rindx].Cells[i + 1].ToolTipText = Glbvariables.TAXLCODE;
                        Taxvalue += Tval;
                        Tval = 0;
                    }

                    gd.Rows[rindx].Cells[4].Value = Taxvalue;
                    gd.Rows[rindx].Cells[6].Value = ReturnPlanPercent(plcode, PxNo);

                    // Continuing the example: 720 + 2000 × 3 = 6720 goes to cell 7.
                    Taxvalue += (Sval * roomqty);
                    // Overwrites the single-room tariff written earlier, so cell 3 ends up holding
                    // the total for all rooms.
                    gd.Rows[rindx].Cells[3].Value = (Sval * roomqty);

                    gd.Rows[rindx].Cells[7].Value = Taxvalue;
                    gd.Rows[rindx].Cells[8].Value = (Taxvalue + Convert.ToDecimal(gd.Rows[rindx].Cells[6].Value));

                    Glbvariables.trf = 0;
                }

            }
            catch (Exception ex)
            {
            }
        }
        
        
        /// <summary>
        /// This  method is used for set per person tariff and to slelect rateplan on grid against respective roomcode in the current guest checkin process 

        /// </summary> 
        /// <param name="PxNo">Pax will be provided in integer </param>
        /// <param name="RoomCode">RoomCode will be provided under which we need to lookup from the  roomrate master table </param>
        /// <param name="gd">Grid object for filling up the same with tariff amount</param>
        /// <param name="rindx">Row index where the tariff amount have to be filled for the respected guest under his roomcode </param>
        /// <param name="plcode">Rateplan code should be passed to get the rateplan rate from the  rate plan master table </param>
        /// <param name="isrent">Rent amount that replaces the master tariff before the rate plan is applied </param>
        /// <param name="CmpCode">Not used by this method </param>
        public void PlanChangeOnGrand(int PxNo, string RoomCode, DataGridView gd, int rindx, string plcode, decimal isrent, string CmpCode, DataGridView TaxTb)
        {
            try
            {
                string planrule = "";
                string SQL = "";
                DataTable dt = new DataTable();
                decimal Sval = 0, Tval = 0, Taxvalue = 0;

                if (RoomCode == "") return;


                planrule = Glbvariables.PlanRule;
                TaxSettings(TaxTb);
                SQL = "Select * FROM Tab_Roomrate_Master Where RCode='" + SqlText(RoomCode) + "' AND BranchId='" + Glbvariables.BrId + "'";


                dt = new DataTable();
                dt = GetData(SQL);



                Sval = 0;
                Tval = 0;

                // A pax count of zero is priced as two pax, for both the plan rate and the plan
                // amount.
                if (PxNo == 0) PxNo = 2;    

                decimal planrate = ReturnPlanRate(plcode, PxNo);


                // A rate master row must still exist for the room, or nothing is filled, even
                // though its rent is replaced by isrent below.
                if (dt.Rows.Count > 0)
                {
                    switch (PxNo)
                    {
                        case 1:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[3].ToString());
                            break;
                        case 2:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[4].ToString());
                            break;
                        case 3:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[5].ToString());
                            break;
                        case 4:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[6].ToString());
                            break;
                        case 5:
                            Sval = Convert.ToDecimal(dt.Rows[0].ItemArray[7].ToString());
                            break;
                    }

                    // The given rent always replaces the master tariff looked up just above. Only
                    // the row's existence is still used.
                    Sval = isrent;

                    if (planrule == "+")
                    {
                        Sval += planrate;

                    }
                    else
                    {
                        Sval -= planrate;
                    }
                    gd.Rows[rindx].Cells[3].Value = Sval;

                    // Unlike the reservation version, the global tariff keeps the planned rent.
                    Glbvariables.trf = Sval;
                    for (int i = 0; i <= Glbvariables.Taxes.Count - 1; i++)
                    {
                        Tval = ReturnTaxPercent(Glbvariables.Taxes[i].ToString(), Sval);
                        TaxTb.Rows[rindx].Cells[i + 1].Value = Tval;
                        TaxTb.Rows[rindx].Cells[i + 1].Tag = Glbvariables.TAXLCODE;
                        TaxTb.Rows[rindx].Cells[i + 1].ToolTipText = Glbvariables.TAXLCODE;
                        Taxvalue += Tval;
                        Tval = 0;
                    }

                    gd.Rows[rindx].Cells[4].Value = Taxvalue;
                    gd.Rows[rindx].Cells[6].Value = ReturnPlanPercent(plcode, PxNo);

                    Taxvalue += Sval;

                    gd.Rows[rindx].Cells[7].Value = Taxvalue;
                    gd.Rows[rindx].Cells[8].Value = (Taxvalue + Convert.ToDecimal(gd.Rows[rindx].Cells[6].Value));
                }

            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Returns the tax amount for the sale rate and sets the tax ledger code
        /// </summary> 
        /// <param name="txcode">tax code will be provided in this parameter for the tax percentage retreivation</param>
        /// <param name="SaleRate">tax calculatation based on the sale rate it will be provided through this parameter </param>
        public decimal ReturnTaxPercent(string txcode, decimal SaleRate)
        {
            try
            {
                // Cleared first so that a missing slab or a failure leaves no ledger code from an
                // earlier tax.
                Glbvariables.TAXLCODE = "";
                string SQL = "";
                DataTable dt = new DataTable();

                decimal VAL = 0;

                // Picks the tax slab whose AmtFrm..AmtTo range contains the sale rate and that
                // starts on or before the process date. The newest PDATE row wins.
                SQL = "SELECT TD.TaxPer,TM.SubMenuId,TD.TaxCode FROM Tab_Tax_Details TD INNER JOIN  Tab_Tax_Master TM ON TD.TaxCode=TM.TaxCode Where TD.DISPLAYPARAM='" + SqlText(txcode) + "'  AND " + SaleRate + " BETWEEN AmtFrm AND AmtTo AND TD.StartDate <= CONVERT(NVARCHAR,'" + Glbvariables.PrcDate.ToString("MM/dd/yyyy") + "',103)  ORDER BY TD.PDATE DESC ";

                dt = new DataTable();
                dt = GetData(SQL);
                if (dt.Rows.Count > 0)
                {
                    VAL = 0;
                    // Percent of the sale rate, rounded to 2 places. For example, 2500 at 12%
                    // gives 300.00.
                    VAL = (SaleRate * (Convert.ToDecimal(dt.Rows[0].ItemArray[0].ToString()))) / 100;
                    Glbvariables.TAXLCODE = GetLedgerCode(dt.Rows[0].ItemArray[2].ToString(), dt.Rows[0].ItemArray[1].ToString(), "Tab_Tax_Master", "TaxCode", "", "");
                    return Math.Round(VAL, 2);
                }
                else
                {
                    // No matching slab means no tax, which is the same result as a failure.
                    return 0;
                }

            }
            catch (Exception ex)
            {
                return 0;
            }
        }


        /// <summary>
        /// Plan rate will be returned on this method by the provision of the pax and the rateplan code
        /// </summary> 
        /// <param name="plcode"> rateplan code will be passed</param>
        /// <param name="px">Number of pax</param>
        /// <returns>Returns decimal value which is indicating the rateplan rate </returns>
        public decimal ReturnPlanRate(string plcode, int px)
        {
            try
            {
                string SQL = "";
                DataTable dt = new DataTable();

                decimal VAL = 0;

                // An empty plan code is looked up as "EP". A null code is not changed.
                if (plcode == "") plcode = "EP";

                SQL = "SELECT PlRate FROM Tab_Plane_Details WHERE PlCode='" + SqlText(plcode) + "' AND BranchId='" + Glbvariables.BrId + "'";
                dt = new DataTable();
                dt = GetData(SQL);

                if (dt.Rows.Count > 0)
                {
                    VAL = 0;
                    VAL = (Convert.ToDecimal(dt.Rows[0].ItemArray[0].ToString()));

                    // The plan rate is per person. For example, 250 × 3 pax = 750.
                    VAL = VAL * (px);

                    return VAL;
                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                return 0;
            }
        }


        /// <summary>
        /// Returns the rate plan amount including the rate plan taxes
        /// </summary> 
        /// <param name="plcode">parameter is a string datatype and this is rateplan code</param>
        /// <param name="px">param is integer value and this is number px</param>
        /// <returns>it returns a decimal value which is the plan rate with its tax added</returns>
        public decimal ReturnPlanPercent(string plcode, int px)
        {
            try
            {
                string SQL = "";
                DataTable dt = new DataTable();

                decimal VAL = 0;
                decimal ppval = 0;

                decimal planrate = 0;
                string SQL1 = "";
                DataTable dt1 = new DataTable();

                // "EP" has no plan amount. Any other code, including empty, goes on to the lookup.
                if (plcode == "EP") return 0;
                SQL = "SELECT DISTINCT TaxPer,TaxCode FROM Tab_Tax_Details WHERE TaxType='PLT'";
                dt = new DataTable();
                dt = GetData(SQL);
                VAL = 0;
                ppval = 0;
                planrate = 0;

                SQL1 = "SELECT PlRate FROM Tab_Plane_Details WHERE PlCode='" + SqlText(plcode) + "' AND BranchId='" + Glbvariables.BrId + "'";
                dt1 = new DataTable();
                dt1 = GetData(SQL1);

                // An unknown plan code leaves the plan amount at zero, so its taxes are zero too.
                if (dt1.Rows.Count > 0)
                {
                    planrate = (Convert.ToDecimal(dt1.Rows[0].ItemArray[0].ToString()));
                    planrate = planrate * (px);
                }

                // Every PLT tax row is added on top of the plan amount, with no slab or date
                // filter, and the result is not rounded. For example, 250 × 2 pax = 500 with taxes
                // of 5% and 2.5% gives 500 + 25 + 12.5 = 537.5.
                foreach (DataRow ROW in dt.Rows)
                {
                    VAL = 0;
                    VAL = (planrate * (Convert.ToDecimal(ROW.ItemArray[0].ToString()))) / 100;
                    ppval += VAL;
                }

                planrate += ppval;

                return planrate;

            }
            catch (Exception ex)
            {
                return 0;
            }
        }


        /// <summary>
        /// Loads the tax names into the global tax list and adds one grid column per tax
        /// </summary> 
        /// <param name="TaxTb">Grid that gets one column per tax </param>
        public void TaxSettings(DataGridView TaxTb)
        {
            try
            {
                string SQL = "SELECT DISTINCT DISPLAYPARAM FROM Tab_Tax_Details WHERE BranchId='" + Glbvariables.BrId + "' AND TAXTYPE='FOM' AND TaxPer > 0  ";
                DataTable dt = new DataTable();
                dt = GetData(SQL);

                // Rebuilt on every call from active FOM taxes with a percent above zero. Callers
                // index tax grid columns by position in this list.
                Glbvariables.Taxes.Clear();
                foreach (DataRow ROW in dt.Rows)
                {
                    Glbvariables.Taxes.Add(ROW.ItemArray[0]);
                }
                // Columns are added only while the grid has just its first column, so calls after
                // the first do not duplicate them. The column order then depends on the query
                // returning rows in the same order as before.
                if (TaxTb.ColumnCount == 1)
                {
                    foreach (DataRow ROW in dt.Rows)
                    {
                        TaxTb.Columns.Add(ROW.ItemArray[0].ToString(), ROW.ItemArray[0].ToString());
                    }
                }

            }
            catch (Exception ex)
            {
            }

        }


        /// <summary>
        /// Updates the room log status of a room for the given operation
        /// </summary> 
        /// <param name="GNAME">Guestname will be provided in string</param>
        /// <param name="CHKNO">CheckIn number</param>
        /// <param name="GRPCODE">Group will be provided in this param it should be also checkin number itself </param>
        /// <param name="CCNo">CCNo will be in numbers to identify a guests name</param>
        /// <param name="RoomNo">This is roomno it will denotes which room guest is going to occupy </param>
        /// <param name="opr">Operation: 1 occupies the room, 2 sets status U, 3 vacates the room, 4 sets status D </param>
        /// <param name="objcon">It is an sqlconnection object will be provided to execute in transaction mode</param>
        /// <param name="GstCcode">It is the secondary guest code </param>
        /// <param name="trns">This is an transnational object to perform the execution through transactional mode </param>
        /// <param name="sp_cmd">This sqlcommand will be provided into the method to operation it through transactional mode</param>
        /// <returns>It returns boolean</returns>
        public bool FillUnFillGuestToRoom(string GNAME, string CHKNO, string GRPCODE, string CCNo, string RoomNo, int opr, string GstCcode, SqlCommand sp_cmd, SqlConnection objcon, SqlTransaction trns)
        {
            try
            {
                string SQL = "";
                // Only operations 1 to 4 build a statement. Any other value passes an empty query
                // on.
                switch (opr)
                {
                    case 1:
                        // Occupying a room overwrites the guest fields of the room's main ('M')
                        // log row, whatever is already there.
                        SQL = "UPDATE Tab_Room_Log SET RemoteUpdate='1', Status='O',CGuest='" + SqlText(GNAME) + "',CCheckIn='" + SqlText(CHKNO) + "',CGrace='1',CGroup='" + SqlText(GRPCODE) + "',CCode='" + SqlText(CCNo) + "',GstCode='" + SqlText(GstCcode) + "' WHERE Priority='M' AND RoomNo='" + SqlText(RoomNo) + "'";
                        break;
                    case 2:
                        // U is only set when the room's main row still belongs to this check-in
                        // number.
                        SQL = "UPDATE Tab_Room_Log SET RemoteUpdate='1', Status='U' WHERE CCheckIn='" + SqlText(CHKNO) + "' AND Priority='M' AND RoomNo='" + SqlText(RoomNo) + "'";
                        break;
                    case 3:
                        // Vacate (V) and status D reset every guest field to '0'. They match on
                        // the room number alone.
                        SQL = "UPDATE Tab_Room_Log SET RemoteUpdate='1', Status='V',CGuest='0',CCheckIn='0',CGrace='0',CGroup='0',CCode='0',GstCode='0' WHERE Priority='M' AND RoomNo='" + SqlText(RoomNo) + "'";
                        break;
                    case 4:
                        SQL = "UPDATE Tab_Room_Log SET RemoteUpdate='1', Status='D',CGuest='0',CCheckIn='0',CGrace='0',CGroup='0',CCode='0',GstCode='0' WHERE Priority='M' AND RoomNo='" + SqlText(RoomNo) + "'";
                        break;
                }

                QueryProcedure(SQL, sp_cmd, objcon, trns);

                // The result comes from the global flag that QueryProcedure sets, not from a
                // return value.
                return Glbvariables.result;


            }
            catch (Exception ex)
            {
                return false;
            }
        }

        

        /// <summary>
        /// Inserts a ledger entry through the sp_all_ledgers procedure
        /// </summary> 
        /// <param name="Stl"> static ledger will be provided under this parameter </param>
        /// <param name="MID"> submenu id</param>
        /// <param name="TABID">table id</param>
        /// <param name="RefId">Reference checkinno or transaction no</param>
        /// <param name="TLC">specific ledgercode will be provided under this param generally this will be master TLC</param>
        /// <param name="sp_cmd">sqlcommand object use for the transactional process</param>
        /// <param name="objcon">sql connection parameter useed to execute the process in transactional mode</param>
        /// <param name="sqltrans">sql transaction provided for the operation for the operation in transactinal mode only </param>
        public bool InsertIntoAllLedgers(string Stl, string MID, long TABID, string RefId, string TLC, SqlCommand sp_cmd, SqlConnection objcon, SqlTransaction sqltrans)
        {
            try
            {

                // A table id of zero is stored as 1.
                if (TABID == 0) { TABID = 1; }

                long StaticLedger = 0;

                sp_cmd.Parameters.Clear();
                sp_cmd.Parameters.AddWithValue("@PDate", DateConversion(Glbvariables.PrcDate.ToString("dd/MM/yyyy")));
                sp_cmd.Parameters.AddWithValue("@StaticLedger", Stl);
                // The static code is always sent as zero. The ledger is identified by the Stl
                // name.
                sp_cmd.Parameters.AddWithValue("@StaticCode", StaticLedger);
                sp_cmd.Parameters.AddWithValue("@MenuId", MID);
                sp_cmd.Parameters.AddWithValue("@TabID", TABID);
                sp_cmd.Parameters.AddWithValue("@RefCode", RefId);
                sp_cmd.Parameters.AddWithValue("@TLCode", TLC);
                sp_cmd.Parameters.AddWithValue("@BranchId", Glbvariables.BrId);
                sp_cmd.Parameters.AddWithValue("@IpAdd", Glbvariables.IpAdd);
                sp_cmd.Parameters.AddWithValue("@UsrId", Glbvariables.UserId);
                sp_cmd.Parameters.AddWithValue("@IsUploaded", 0);

                ProcedureExecute(sp_cmd, "sp_all_ledgers", objcon, sqltrans);
                // Success is read from the global flag set by ProcedureExecute.
                return Glbvariables.result;

            }
            catch (Exception ex)
            {
                return false;

            }

        }
        public bool SWAPCONNECTIONS()
        {
            return false;
        }



        public void updateConfigFile(string con)
        {
            XmlDocument xdoc = new XmlDocument();
            // Edits the running application's own config file on disk. The change is written when
            // the file is saved, at the end of the method.
            xdoc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            foreach (XmlNode xElement in xdoc.DocumentElement)
            {
                if (xElement.Name == "connectionStrings")
                {
                    // Sets the third attribute of the first entry under connectionStrings. This
                    // depends on the attribute order in that entry.
                    xElement.FirstChild.Attributes[2].Value = con;
                }
            }
            xdoc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        }

        /// <summary>
        /// Updates the credit and debit amounts of an entry in the master data bank table
        /// </summary> 
        /// <param name="Credit_Amt">Credit amount is to be passed under this parameter</param>
        /// <param name="Debit_Amt">Debit amount is to be passed under this parameter </param>
        /// <param name="ChecKInNo">CheckIn No is to be passed under this parameter </param>
        /// <param name="LedgerCode">ledger code is to be passed here </param>
        /// <param name="Tab_Id">table id is to be supplied under this parameter</param>
        public bool GeneralLedgerModifier(decimal Credit_Amt, decimal Debit_Amt, TimeSpan LogTime, string ChecKInNo, DateTime PDate, string LedgerCode, string Tab_Id)
        {
            try
            {
                string SQL = "";
                // Matches one row by check-in number, process date, branch, ledger code and table
                // id, and replaces its amounts and log time.
                SQL = " UPDATE Tab_Master_Data_Bank SET Credit_Amt=" + Credit_Amt + ",Debit_Amt=" + Debit_Amt + ",LogTime='" + LogTime + "' WHERE ChecKInNo='" + SqlText(ChecKInNo) + "' AND PDATE=CONVERT(NVARCHAR,'" + PDate.ToString("MM/dd/yyyy") + "',103) AND BranchId='" + Glbvariables.BrId + "' AND LedgerCode='" + SqlText(LedgerCode) + "' AND Tab_Id='" + SqlText(Tab_Id) + "'";
                
                StatementExecute(SQL);
                return Glbvariables.result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts a ledger entry into the master data bank through the sp_master_data_bank procedure
        /// </summary> 
        /// <param name="sp_cmd">sp command objec to perform the transaction in transnational mode </param>
        /// <param name="sp_con">Sql conection object also needs  to execte the transaction object in transaction mode</param>
        /// <param name="sp_trns">sqltransaction object to handle the transaction mode </param>
        /// <param name="roomno">room in which transaction has taken place will be entered there </param>
        /// <param name="rcode">Transaction roomcode can be provided under this parameter</param>
        /// <param name="chkno">checkin no will be represented by this parameter it might be used for few condition </param>
        /// <param name="TrAmt">Transaction amount will be represented by this parameter </param>
        /// <param name="refno">Reference no or source no will be passed below this parameter </param>
        /// <param name="lcode">Ledgercode will be presented by this parameter</param>
        /// <param name="tabid">tabid indicates the table which they belongs to </param>
        /// <param name="rcpt">original receipt will be provided </param>
        /// <param name="heads">heads denotes notation like guestname posting or amount posting or any other notation</param>
        /// <param name="oltcode">reservation outhouse code can be supplied here </param>
        /// <param name="FUT1">additional value passed to the procedure</param>
        /// <param name="FUT2">additional value passed to the procedure</param>
        /// <param name="FUT3">additional value passed to the procedure</param>
        /// <param name="FUT4">additional value passed to the procedure</param>
        /// <param name="FUT5">additional value passed to the procedure</param>
        /// <param name="FUT6">additional value passed to the procedure</param>
        /// <param name="DFUT1">not used; zero is always passed</param>
        /// <param name="DFUT2">not used; zero is always passed</param>
        /// <param name="DFUT3">not used; zero is always passed</param>
        /// <param name="DFUT4">not used; zero is always passed</param>
        /// <param name="ProcessDt">Process date which will be mentioned here </param>
        public bool GeneralLedgerInsertion(SqlCommand sp_cmd, SqlConnection sp_con, SqlTransaction sp_trns, string roomno, string rcode, string chkno, decimal TrAmt, string refno, string lcode, string tabid, string rcpt, string heads, string oltcode, string FUT1, string FUT2, string FUT3, string FUT4, string FUT5, string FUT6, decimal DFUT1, decimal DFUT2, decimal DFUT3, decimal DFUT4, DateTime ProcessDt)
        {
            bool result = false;
            try
            {
                sp_cmd.Parameters.Clear();
                sp_cmd.Parameters.AddWithValue("@PDate", DateConversion(ProcessDt.ToString("dd/MM/yyyy")));
                sp_cmd.Parameters.AddWithValue("@RoomNo", roomno);
                sp_cmd.Parameters.AddWithValue("@RoomCode", rcode);
                sp_cmd.Parameters.AddWithValue("@Original_Rcpt", rcpt);
                sp_cmd.Parameters.AddWithValue("@Heads", heads);
                sp_cmd.Parameters.AddWithValue("@RefNo ", refno);
                sp_cmd.Parameters.AddWithValue("@LedgerCode", lcode);
                sp_cmd.Parameters.AddWithValue("@TrAmt", TrAmt);
                sp_cmd.Parameters.AddWithValue("@ChecKInNo", chkno);
                sp_cmd.Parameters.AddWithValue("@Next1", 0);
                sp_cmd.Parameters.AddWithValue("@Next2", 0);
                sp_cmd.Parameters.AddWithValue("@BranchId", Glbvariables.BrId);
                sp_cmd.Parameters.AddWithValue("@IpAdd", Glbvariables.IpAdd);
                sp_cmd.Parameters.AddWithValue("@UsrId", Glbvariables.UserId);
                sp_cmd.Parameters.AddWithValue("@IsUploaded", 0);
                sp_cmd.Parameters.AddWithValue("@IsCancle", 0);
                sp_cmd.Parameters.AddWithValue("@Tab_Id", tabid);
                // The log time is the current clock time, while the posting date comes from
                // ProcessDt.
                sp_cmd.Parameters.AddWithValue("@LogTime", TimeConversion((DateTime.Now.TimeOfDay.ToString())));
                sp_cmd.Parameters.AddWithValue("@IsNightAudit", 0);
                sp_cmd.Parameters.AddWithValue("@OLTCODE", oltcode);
                sp_cmd.Parameters.AddWithValue("@FUT1", FUT1);
                sp_cmd.Parameters.AddWithValue("@FUT2", FUT2);
                sp_cmd.Parameters.AddWithValue("@FUT3", FUT3);
                sp_cmd.Parameters.AddWithValue("@FUT4", FUT4);
                sp_cmd.Parameters.AddWithValue("@FUT5", FUT5);
                sp_cmd.Parameters.AddWithValue("@FUT6", FUT6);
                sp_cmd.Parameters.AddWithValue("@DFUT1", 0);
                sp_cmd.Parameters.AddWithValue("@DFUT2", 0);
                sp_cmd.Parameters.AddWithValue("@DFUT3", 0);
                sp_cmd.Parameters.AddWithValue("@DFUT4", 0);
                // The procedure's result is returned as it is. An exception returns false.
                result = ProcedureExecute(sp_cmd, "sp_master_data_bank", sp_con, sp_trns);
                return result;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the ledger code; this always returns "0"
        /// </summary> 
        public string GetLedgerCode(string TabId, string SubMenuId, string MasterTableName, string optional, string optional1, string optional2)
        {
            // Only reached if the try block throws, which here returns the empty string.
            string lcode = "";
            try
            {
                return "0";
            }
            catch (Exception ex)
            {
                return lcode;
            }
        }
        
        /// <summary>
        /// Static ledgers is returned byt this method by passing the static ledger name
        /// </summary> 
        /// <param name="LName">Ledeger name will be supploed in stringdata type</param>
        /// <returns>It returns the static ledger code</returns>
        public string GetStaticLedger(string LName)
        {
            try
            {
                string result = "";
                DataTable dt = new DataTable();
                string SQL = " SELECT LCODE FROM TAB_STATIC_LEDGER WHERE STATICLEDGERNAME='" + SqlText(LName) + "'";
                dt = GetData(SQL);
                if (dt.Rows.Count > 0)
                    result = dt.Rows[0].ItemArray[0].ToString();

                return result;
            }
            catch (Exception ex)
            {
                return "";
            }
        }

        /// <summary>
        /// Runs a query through the sp_statements procedure inside the given transaction
        /// </summary> 
        /// <param name="cons">sqlconnection object goes here</param>
        /// <param name="tr">sqltransaction object goes here</param>
        /// <param name="qry">this parameter contains the sql query to run</param>
        public DataTable SqlTransData(SqlConnection cons, SqlTransaction tr, string qry)
        {
            try
            {
                DataTable dt = new DataTable();
                // Runs the text through the sp_statements procedure on the caller's connection and
                // transaction, so the read sees uncommitted work in that transaction.
                SqlDataAdapter adap = new SqlDataAdapter();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = cons;
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Transaction = tr;
                cmd.Parameters.Clear();
                cmd.CommandText = "sp_statements";
                cmd.Parameters.AddWithValue("@Sqlqr", qry);
                adap.SelectCommand = cmd;
                adap.Fill(dt);
                adap.TableMappings.Clear();
                return dt;
            }
            catch (Exception ex)
            {
                // Callers get null on failure, not an empty table.
                return null;
            }

        }

        /// <summary>
        /// Reason book will be filled at this place by supplying following parameters
        /// </summary> 
        /// <param name="RoomNo">RoomNo is to be set under this parameter</param>
        /// <param name="CheckNo">CheckInNo is to be set under this parameter</param>
        /// <param name="ModName">modules id to be specified under this parameter </param>
        /// <param name="Reason">reason to be specified under this parameter </param>
        /// <param name="Remark">Remarks do be mentioned under this parameter</param>
        public bool ReasonBook(string RoomNo, string CheckNo, string ModName, string Reason, string Remark)
        {
            try
            {
                string SQL = "";
                bool FLG;
                // Column order follows the table's own column order, since no column list is
                // given. The time value is taken from the process date, not from the clock.
                SQL = " INSERT INTO Tab_Reason_Book Values(convert(nvarchar,'" + Glbvariables.PrcDate.ToString("MM/dd/yyyy") + "',103),'" + SqlText(RoomNo) + "','" + SqlText(CheckNo) + "','" + SqlText(ModName) + "','" + SqlText(Reason) + "','" + SqlText(Remark) + "','" + Glbvariables.UserId + "','" + Glbvariables.IpAdd + "','" + Glbvariables.BrId + "','" + Glbvariables.PrcDate.TimeOfDay.ToString() + "')";
                FLG = StatementExecute(SQL);
                return FLG;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Stores the guest's balance and total credit in the global variables
        /// </summary> 
        /// <param name="chkno">CheckIn No will be presented by this param</param>
        public void GetRoomBalanceBills(string chkno)
        {
            try
            {
                string SQL;
                DataTable dt = new DataTable();
                Glbvariables.GuestBillAmt = 0;
                Glbvariables.GuestBillBalance = 0;

                // GuestBillAmt gets credits minus debits for the check-in in the current financial
                // year.
                SQL = "SELECT SUM(Credit_Amt)-SUM(Debit_Amt) AS BAL FROM Tab_Master_Data_Bank WHERE FinCode='" + Glbvariables.FinCode + "' AND ChecKInNo='" + SqlText(chkno) + "'";
                dt = GetData(SQL);
                if (dt.Rows.Count > 0)
                    Glbvariables.GuestBillAmt = Convert.ToDecimal(dt.Rows[0].ItemArray[0].ToString());

                // GuestBillBalance gets the credit total only, despite its name.
                SQL = "SELECT SUM(Credit_Amt) AS BAL FROM Tab_Master_Data_Bank WHERE FinCode='" + Glbvariables.FinCode + "' AND ChecKInNo='" + SqlText(chkno) + "'";
                dt = GetData(SQL);
                if (dt.Rows.Count > 0)
                    Glbvariables.GuestBillBalance = Convert.ToDecimal(dt.Rows[0].ItemArray[0].ToString());

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Bulk data will be inserted at this method
        /// </summary> 
        /// <param name="dataTable">Source table will be provided at this place </param>
        /// <param name="tableName">Destination table will be provided at this place </param>
        /// <returns> Returns boolean</returns>
        public bool BulkInsertDataTable(string tableName, DataTable dataTable)
        {
            bool result;
            try
            {

                SqlConnection msqlConnection = MyDbConnections();
                // The table lock and internal transaction make the copy all-or-nothing, and insert
                // triggers run for the copied rows. Source columns are mapped to the destination
                // by position.
                SqlBulkCopy bulkCopy = new SqlBulkCopy(msqlConnection, SqlBulkCopyOptions.TableLock | SqlBulkCopyOptions.FireTriggers | SqlBulkCopyOptions.UseInternalTransaction, null);

                bulkCopy.DestinationTableName = tableName;
                bulkCopy.WriteToServer(dataTable);
                result = true;
            }
            catch (Exception ex)
            {
                // Any failure, including a connection failure, is reported only as false.
                result = false;
            }
            return result;
        }

        // Combo box item autopopulate
        public void FillCombo(ComboBox cbo, KeyEventArgs e)
        {
            try
            {
                String strSourceText = null;
                Int32 iFoundIndex = 0;
                Object item = null;
                String strItemText = null;
                String strUnmatchedText = null;

                // Navigation and deletion keys skip autocompletion, so the user can remove the
                // suggested tail without it being added back.
                switch (e.KeyCode)
                {
                    case Keys.Back:
                    case Keys.Left:
                    case Keys.Up:
                    case Keys.Right:
                    case Keys.Down:
                    case Keys.Delete:
                        return;
                    default:
                        break;
                }

                // Store the text that has been typed.
                strSourceText = cbo.Text;
                // FindString does a case-insensitive prefix match, so the suffix is cut from the
                // item at the typed length.
                iFoundIndex = cbo.FindString(strSourceText);
                if (iFoundIndex >= 0)
                {
                    item = cbo.Items[iFoundIndex];
                    strItemText = cbo.GetItemText(item);

                    // Extract the unmatched substring to add it controls selected text.
                    strUnmatchedText = strItemText.Substring(strSourceText.Length);
                    // Uses the typed prefix with its own casing and appends the rest of the item.
                    cbo.Text = strSourceText + strUnmatchedText;

                    // Select the text that has not been typed by the user
                    cbo.SelectionStart = strSourceText.Length;
                    // The completed part stays selected, so the next keystroke replaces it.
                    cbo.SelectionLength = strUnmatchedText.Length;
                }
            }
            catch (Exception ex)
            {
            }
        }

        // Select the combo box item that exactly matches the typed text
        public void ClearCombo(ComboBox cbo)
        {
            try
            {

                int index = 0;

                // With no exact match the index is -1, which clears the selection.
                index = cbo.FindStringExact(cbo.Text);
                cbo.SelectedIndex = index;
            }
            catch (Exception ex)
            {
            }
        }


        /// <summary>
        /// Returns current working room code from room number the roomno will be passed from the calling form
        /// </summary> 
        /// <param name="roomno">roomno needs to be esupplied under this parameter </param>
        public string GetRoomCodeByRoomNo(string roomno)
        {
            try
            {
                // The first row returned is used if several log rows share the room number.
                string SQL = "Select CCode FROM Tab_Room_Log WHERE RoomNo='" + SqlText(roomno) + "'";
                DataTable dt = new DataTable();
                dt = GetData(SQL);
                return dt.Rows[0].ItemArray[0].ToString();
            }
            catch (Exception ex)
            {
                // A missing room, which makes the row access throw, returns "0".
                return "0";
            }
        }
    }
}
