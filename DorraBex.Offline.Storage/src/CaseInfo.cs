using System;
using System.Collections;
using System.Collections.Generic;

namespace DorraBex.Offline.Storage
{
    /// <summary>
    /// class holds information about Case meta data which i used
    /// when proposing a case.
    /// </summary>
    public class CaseInfo
    {
        public string CaseID { get; set; }

        public int Decision { get; set; }

        public DateTime DecisionDate { get; set; }

        public string TransactionStatus { get; set; }

        public bool Complete { get; set; }

        public string Product { get; set; }

        public float LoanAmount { get; set; }

        /// <summary>
        /// Unsecured Amount from the Purchase Page
        /// </summary>
        public float UnsecuredAmount { get; set; }

        /// <summary>
        /// Generated Secured Amount on the Generate Loans Screen
        /// </summary>
        public float GeneratedSecuredAmount { get; set; }

        /// <summary>
        /// Max Loan amount from EIM
        /// </summary>
        public float MaxEIMSecuredLoanAmount { get; set; }

        /// <summary>
        /// Generated Unsecured Loan Amount on the Generate Loans Screen
        /// </summary>
        public float GeneratedUnsecuredAmount { get; set; }

        /// <summary>
        /// Max Loan amount from EIM
        /// </summary>
        public float MaxEIMUnsecuredLoanAmount { get; set; }

        public string DecisionName { get; set; }

        public string Applicant1Title { get; set; }

        public string Applicant1Forename { get; set; }

        public string Applicant1Surname { get; set; }

        public string Applicant2Title { get; set; }

        public string Applicant2Forename { get; set; }

        public string Applicant2Surname { get; set; }

        public string DecisionCertificate { get; set; }

        private IList history;

        private IList stageHeaderIndexes;

        public string PropertyType { get; set; }

        public string PropertyStyle { get; set; }

        public string YearBuilt { get; set; }

        public string LivingRooms { get; set; }

        public string Bedrooms { get; set; }

        public string Tenure { get; set; }

        public string GroundRent { get; set; }

        public string UnexpiredTerm { get; set; }

        public string PresentMarketValue { get; set; }

        public string ProposedMarketValue { get; set; }

        public string Retention { get; set; }

        public string ReinstatementCost { get; set; }

        public string Term { get; set; }

        public string RepaymentMethod { get; set; }

        public string ProductInterestRate { get; set; }

        public string ValuationDate { get; set; }

        public int DeclineReason { get; set; }

        private IList<int> associatedForms;
        private IList<string> requiredDocuments;

        /// <summary>
        /// All four lists start empty rather than null, so the getters and add methods work on a
        /// new instance.
        /// </summary>
        public CaseInfo()
        {
            history = new ArrayList();
            stageHeaderIndexes = new ArrayList();
            associatedForms = new List<int>();
            requiredDocuments = new List<string>();
        }

        /// <summary>
        /// Duplicates are not checked; adding the same document twice lists it twice.
        /// </summary>
        public void AddRequiredDocument(string requiredDocument)
        {
            requiredDocuments.Add(requiredDocument);
        }

        /// <summary>
        /// Returns the live list, so changes made by the caller change this case.
        /// </summary>
        public IList<string> GetRequiredDocuments()
        {
            return requiredDocuments;
        }

        /// <summary>
        /// Adds a status to a case info's status-history
        /// </summary>
        /// <param name="status"> is the status to add to a case info's status stack</param>
        /// <returns>index of the added status</returns>
        public int addStatus(Status status)
        {
            // ArrayList.Add returns the zero-based position, so the first status returns 0, the
            // second 1.
            return history.Add(status);
        }

        public int addStageHeaderIndex(int stageHeaderIndex)
        {
            return stageHeaderIndexes.Add(stageHeaderIndex);
        }

        /// <summary>
        /// The cast holds only because the constructor always creates an ArrayList; the caller gets
        /// the internal list, not a copy.
        /// </summary>
        public ArrayList GetStageHeaderIndexes()
        {
            return (ArrayList)stageHeaderIndexes;
        }

        /// <summary>
        /// Form IDs are kept in insertion order and may repeat.
        /// </summary>
        public void AddAssociatedForm(int formID)
        {
            associatedForms.Add(formID);
        }

        public IList<int> GetAssociatedForms()
        {
            return associatedForms;
        }

        /// <summary>
        /// Same as the stage header indexes: the internal ArrayList is returned, so callers can
        /// change the history.
        /// </summary>
        public ArrayList GetHistory()
        {
            return (ArrayList)history;
        }
    }
}
