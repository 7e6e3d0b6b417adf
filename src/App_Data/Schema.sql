-- The application's SQLite schema: applied by start.sh to a new database file.

CREATE TABLE IF NOT EXISTS [AllowanceMaster] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AllowanceName] nvarchar
);

CREATE TABLE IF NOT EXISTS [Building] (
    [BuildingID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BuildingnName] nvarchar,
    [Address] nvarchar,
    [BuildingLatitude] nvarchar,
    [BuildingLongitude] nvarchar,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Category] (
    [CategoryID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [CategoryName] nvarchar,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Client] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ClientID] nvarchar,
    [ClientName] nvarchar,
    [PhoneNumber] nvarchar,
    [Fax] nvarchar,
    [Email] nvarchar,
    [Address] nvarchar,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Department] (
    [DepartmentID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DepartmentName] nvarchar,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Designation] (
    [DesignationID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DesignationName] nvarchar
);

CREATE TABLE IF NOT EXISTS [EmployeementType] (
    [EmployeementTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeementTypeName] nvarchar,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Employee] (
    [EmployeeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeeNumber] nvarchar,
    [FullName] nvarchar,
    [EmployeementTypeID] int,
    [CategoryID] int,
    [DateofBirth] datetime,
    [Nationality] int,
    [AgencyID] int,
    [MobileNo] nvarchar,
    [Email] nvarchar,
    [ProjectMonitorID] int,
    [DirectRecruitment] bit,
    [IsActive] bit,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ItemMaster] (
    [ItemID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ItemName] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedOn] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Location] (
    [LocationID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [LocationName] nvarchar,
    [Latitude] nvarchar,
    [Longitude] nvarchar,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ManpowerAgency] (
    [AgencyID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AgencyName] nvarchar,
    [PhoneNumber] nvarchar,
    [AltrPhoneNumber] nvarchar,
    [LandNumber] nvarchar,
    [Email] nvarchar,
    [Website] nvarchar,
    [ContactPerson] nvarchar,
    [Local] nvarchar,
    [Address] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedOn] datetime
);

CREATE TABLE IF NOT EXISTS [MenuMainModuleMaster] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MainModuleCode] nvarchar,
    [MainModuleName] nvarchar
);

CREATE TABLE IF NOT EXISTS [MenuModuleMaster] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MainModuleCode] nvarchar,
    [Module_Code] nvarchar,
    [Module_Name] nvarchar
);

CREATE TABLE IF NOT EXISTS [MenuScreen] (
    [Screen_Code] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Screen_Name] nvarchar,
    [ControllerName] nvarchar,
    [ActionName] nvarchar
);

CREATE TABLE IF NOT EXISTS [MenuScreenMaster] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MainModuleCode] nvarchar,
    [Screen_Code] int
);

CREATE TABLE IF NOT EXISTS [MenuScreenAccess] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [MainModuleCode] nvarchar,
    [EmployeeID] int NOT NULL,
    [Screen_Code] int NOT NULL,
    [UserRoleID] int NOT NULL,
    [Status] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Project] (
    [ProjectID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectCode] nvarchar,
    [ProjectName] nvarchar,
    [Location] int,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ProjectType] (
    [ProjectTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectTypeName] nvarchar
);

CREATE TABLE IF NOT EXISTS [Room] (
    [RoomID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RoomNumber] nvarchar,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [SampleDocument] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DocumentName] nvarchar,
    [DocumentPath] nvarchar
);

CREATE TABLE IF NOT EXISTS [SYSCODESD] (
    [CODEM_ID] int NOT NULL,
    [CODE_REF] int NOT NULL,
    [DESCRIPTION] nvarchar,
    [EFFECTIVE] bit,
    [CREATED_BY] int,
    [CREATION_DATE] datetime,
    PRIMARY KEY ([CODEM_ID], [CODE_REF])
);

CREATE TABLE IF NOT EXISTS [SYSCODESM] (
    [CODEM_ID] int NOT NULL PRIMARY KEY,
    [DESCRIPTION] nvarchar,
    [CREATED_BY] int,
    [CREATION_DATE] datetime
);

CREATE TABLE IF NOT EXISTS [Supplier] (
    [SupplierID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [SupplierName] nvarchar,
    [PhoneNumber] nvarchar,
    [Email] nvarchar,
    [ContactPerson] nvarchar,
    [Address] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [UserRole] (
    [UserRoleID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [UserRoleName] nvarchar,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [User] (
    [UserID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeeID] int NOT NULL,
    [UserRoleID] int NOT NULL,
    [UserName] nvarchar,
    [Password] nvarchar,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Vehicle] (
    [VehicleID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [VehicleType] int NOT NULL,
    [VehicleNumber] nvarchar,
    [Capacity] int,
    [DriverID] int,
    [IsActive] bit NOT NULL,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [WarringCode] (
    [WarringCode] INTEGER PRIMARY KEY AUTOINCREMENT,
    [WarringCodeType] nvarchar,
    [IsActive] bit,
    [CreatedBy] int,
    [CreatedDate] datetime,
    [ModifiedBy] int,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [WarringLetter] (
    [WarringID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [WarringCode] int,
    [EmployeeID] int,
    [WarringDate] datetime,
    [Reason] nvarchar,
    [Status] int,
    [CreatedBy] int,
    [CreatedDate] datetime
);
CREATE TABLE IF NOT EXISTS [ApplicantCVRegistration] (
    [ApplicantID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [FullName] nvarchar,
    [IqumaID] nvarchar,
    [EmployeementTypeID] int,
    [CategoryID] int,
    [SupplierID] int,
    [Nationality] int,
    [Religion] int,
    [DOB] datetime,
    [Experience] nvarchar,
    [CurrentCompany] nvarchar,
    [CurrentPosition] nvarchar,
    [CurrentSalary] decimal,
    [ExpectedSalary] decimal,
    [MobileNumber] nvarchar,
    [AlternativePhNumb] nvarchar,
    [Email] nvarchar,
    [CV_FilePath] nvarchar,
    [Candi_Photo] nvarchar,
    [Passport_FilePath] nvarchar,
    [ProjectMonitorID] int,
    [EmployeeID] int,
    [EmployeeOnBoarding] bit,
    [Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ApplicantDocumentMaster] (
    [ApplicantDocumentID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [SubmitedDocument] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ApplicantDocumentDetail] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantDocumentID] int,
    [ApplicantID] int,
    [DocumentTypeID] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ApplicantPPEKit] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int NOT NULL,
    [PPEKitType] int,
    [Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ApplicantPlantID] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int NOT NULL,
    [Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ApplicantSafetyOrientation] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [SafetyOrientationDate] datetime,
    [Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [DocumentType] (
    [DocumentTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [DocumentTypeName] nvarchar
);

CREATE TABLE IF NOT EXISTS [EmployeeOfferDetail] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [OfferLetterNo] nvarchar,
    [WorkLocation] int,
    [LeaveCycle] int,
    [OfferDate] datetime,
    [OfferExpireDate] datetime,
    [BasicSalary] decimal,
    [TotalAllowance] decimal,
    [TotalSalary] decimal,
    [NoticePeriod] nvarchar,
    [Remarks] nvarchar,
    [OfferIssued] bit,
    [OfferStatus] int,
    [ApprovalBy] nvarchar,
    [ApprovalDate] datetime,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EmployeeProjectMonitor] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeeID] int,
    [ProjectMonitorID] int,
    [MobilizationDate] datetime,
    [DeMobilizationDate] datetime,
    [Status] bit,
    [Remarks] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Employee_OfferCheckList] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [OfferLetterNo] nvarchar,
    [AirportTransportRequired] bit,
    [AccomodationRequired] bit,
    [AccomodationType] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [InterviewPlan] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int NOT NULL,
    [InterviewTakenBy] nvarchar,
    [InterviewType] int,
    [InterviewDate] datetime,
    [InterviewLocation] nvarchar,
    [Status] int,
    [ApprovalInterviewStatusBy] nvarchar,
    [ApprovalInterviewStatusDate] datetime,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ManpowerRequest] (
    [ManpowerRequestID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [JobTitle] nvarchar,
    [CategoryID] int,
    [ProjectID] int,
    [LocationID] int,
    [NoofPositions] int,
    [EmployeementTypeID] int,
    [RequestDepartment] int,
    [RequestedBy] nvarchar,
    [RequestDate] datetime,
    [ExpectedDate] datetime,
    [ProposedSalary] decimal,
    [RequiredSkills] nvarchar,
    [Reasonfor] nvarchar,
    [DepartmentApprovalStatus] int,
    [DepartmentApprovalBy] nvarchar,
    [DepartmentApprovalDate] datetime,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [PreInterview] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int NOT NULL,
    [InterviewTakenBy] nvarchar,
    [InterviewType] int,
    [InterviewDate] datetime,
    [InterviewLocation] nvarchar,
    [Status] int,
    [ClientID] int,
    [ProjectMonitorID] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ProjectMonitorMaster] (
    [ProjectMonitorID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PurchaseOrderNumber] nvarchar,
    [ProjectID] nvarchar,
    [ProjectName] nvarchar,
    [CustomerID] int,
    [PurchaseOrderValue] decimal,
    [ProjectManager] nvarchar,
    [FinanceManager] nvarchar,
    [SiteCoOrdinater] nvarchar,
    [Project_StartDate] datetime,
    [Project_EndDate] datetime,
    [ActualDate] datetime,
    [ProjectType] int,
    [Location] nvarchar,
    [Latitude] nvarchar,
    [Longitude] nvarchar,
    [Project_Status] int,
    [ExtendProject] bit,
    [ExtendRemarks] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [RFQ_ManpowerRequest] (
    [RFQ_ManpowerRequestID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeementTypeID] int,
    [ProjectMonitorID] int,
    [AgencyID] int,
    [CategoryID] int,
    [NoOfPositions] int,
    [RequestedBy] nvarchar,
    [RequestDate] datetime,
    [ExpectedDate] datetime,
    [RequiredSkills] nvarchar,
    [SalaryPayType] int,
    [MinSalary] decimal,
    [MaxSalary] decimal,
    [Remarks] nvarchar,
    [RFQ_Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [TravelTicketProcess] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [PassportNumber] nvarchar,
    [TicketNumber] nvarchar,
    [FromLocation] nvarchar,
    [ToLocation] nvarchar,
    [ArrivalDate] datetime,
    [PurchasedBy] nvarchar,
    [TravelAgency] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [VisaMedical] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [MedicalCheckupLocation] nvarchar,
    [MedicalCheckupDate] datetime,
    [MedicalStatus] int,
    [Remarks] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [VisaProcess] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [PassportNumber] nvarchar,
    [DateofBirth] datetime,
    [PassportExpiredDate] datetime,
    [VisaType] nvarchar,
    [VisaNumber] nvarchar,
    [Country] nvarchar,
    [VisaAmount] decimal,
    [VisaExpiredDate] datetime,
    [ECRNumber] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedOn] datetime
);
CREATE TABLE IF NOT EXISTS [EmployeeAttendance] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectMonitorID] int,
    [EmployeeID] int,
    [StartDate] datetime,
    [attStatus] bit,
    [Hours] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EmployeeOnBoard] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ApplicantID] int,
    [OfferLetterNo] nvarchar,
    [JoiningDate] datetime,
    [ArrivalDate] datetime,
    [EmployeeID] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Employee_EndService] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeeID] int,
    [EndServiceType] int,
    [LastDateWork] datetime,
    [StopSalaryDate] datetime,
    [Reason] nvarchar,
    [Status] int,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EmployeesDcoument] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EmployeeID] int,
    [DocumentTypeID] int,
    [DocumentPath] nvarchar,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [LeaveRegisteration] (
    [LeaveApplicationNo] int NOT NULL PRIMARY KEY,
    [LeaveTypeID] int,
    [EmployeeID] int,
    [FromDate] datetime,
    [ToDate] datetime,
    [RejoinDate] datetime,
    [Reason] nvarchar,
    [Status] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [LeaveTypeMaster] (
    [LeaveTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [LeaveTypeName] nvarchar
);

CREATE TABLE IF NOT EXISTS [PayType] (
    [PayTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [PayTypeName] nvarchar
);

CREATE TABLE IF NOT EXISTS [ProjectMonitorDetail] (
    [PMD_ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectMonitorID] int,
    [PurchaseOrderNumber] nvarchar,
    [Category] int,
    [Quantity] int,
    [EmployeementTypeID] int,
    [PayTypeID] int,
    [Price] decimal,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [ProjectMonitorEmployee] (
    [PME_ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectMonitorID] int,
    [EmployeeID] int,
    [Category] int,
    [StartDate] datetime,
    [MobalizationStatus] bit,
    [ExtendProject] bit,
    [attStatus] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ModifiedBy] nvarchar,
    [ModifiedDate] datetime
);
CREATE TABLE IF NOT EXISTS [Accommodation] (
    [AccommodationID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BuildingID] int,
    [RoomID] int,
    [RoomCategory] int,
    [Status] bit,
    [IsActive] bit,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [AccommodationVisit] (
    [RequestID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [BuildingID] int,
    [VisiterEmployeeID] int,
    [VisitDate] datetime,
    [VisitTime] nvarchar,
    [Reason] nvarchar,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EmployeeAcoommdation] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [AccommodationID] int,
    [BuildingID] int,
    [RoomID] int,
    [EmployeeNumber] nvarchar,
    [CheckINDate] datetime,
    [CheckOutDate] datetime,
    [Status] bit,
    [Remarks] nvarchar,
    [CreatedBy] int,
    [CreatedDate] datetime,
    [ModifiedBy] int,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Equipment] (
    [EquipmentID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipmentTypeID] int,
    [EquipmentName] nvarchar,
    [Capcity] nvarchar,
    [EquipmentDetail] nvarchar,
    [IsActive] bit,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EquipmentItemMobalization] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Equipment_ItemID] int,
    [EquipmentMonitorID] int,
    [Status] bit,
    [MobilizationDate] datetime,
    [DeMobilizationDate] datetime,
    [Remarks] nvarchar,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EquipmentMonitorDetail] (
    [EMD_ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipmentMonitorID] int,
    [EuipmentOwner] int,
    [EquipmentID] int,
    [Quantity] int,
    [PayTypeID] int,
    [Rate] decimal,
    [IsOperator] bit,
    [OpeatorRate] decimal,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EquipmentMonitorItem] (
    [EM_ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipmentMonitorID] int,
    [Equipment_ItemID] int,
    [StartDate] datetime,
    [MobalizationStatus] bit,
    [CreatedBy] int,
    [CreatedDate] datetime,
    [ModifiedBy] int,
    [ModifiedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EquipmentMonitorMaster] (
    [EquipmentMonitorID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectName] nvarchar,
    [ClientID] int,
    [Equip_StartDate] datetime,
    [Equip_EndDate] datetime,
    [Actual_Date] datetime,
    [Location] nvarchar,
    [Status] int,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [EquipmentType] (
    [EquipmentTypeID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipmentTypeName] nvarchar
);

CREATE TABLE IF NOT EXISTS [Equipment_ItemDetail] (
    [Equipment_ItemID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [Equipment_ProcurementID] int,
    [EquipmentMonitorID] int,
    [EquipmentID] int,
    [IsActive] bit,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Equipment_Procurement] (
    [Equipment_ProcurementID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipmentID] int,
    [EuipmentOwner] int,
    [EquipSupplierID] int,
    [Quantity] int,
    [IsActive] bit,
    [Reamrks] nvarchar,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [Equipment_Supplier] (
    [EquipSupplierID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [EquipSupplierName] nvarchar,
    [PhoneNumber] nvarchar,
    [Email] nvarchar,
    [ContactPerson] nvarchar,
    [Address] nvarchar,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [RoomCategory] (
    [RoomCategoryID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RoomCategory] nvarchar,
    [RoomCapacity] int
);

CREATE TABLE IF NOT EXISTS [TransportRequest] (
    [TransportRequestID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [ProjectMonitorID] int,
    [CustomerID] int,
    [FromLocation] nvarchar,
    [Status] int,
    [DriverID] int,
    [VehicleID] int,
    [CreatedBy] nvarchar,
    [CreatedDate] datetime,
    [ApprovalBy] nvarchar,
    [ApprovalDate] datetime
);

CREATE TABLE IF NOT EXISTS [TransportationRequestDetail] (
    [ID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [RequestID] int,
    [EmployeeID] int,
    [CreatedBy] int,
    [CreatedDate] datetime
);

CREATE TABLE IF NOT EXISTS [TransportationRequestMaster] (
    [RequestID] INTEGER PRIMARY KEY AUTOINCREMENT,
    [TransportationRequestID] int,
    [FromLocation] nvarchar,
    [ToLocation] nvarchar,
    [RequestBy] int,
    [Reason] nvarchar,
    [RequestDate] datetime,
    [Status] int,
    [CreatedBy] int,
    [CreatedOn] datetime
);
-- System-code masters whose ids the code uses (SystemCodeMethods, SystemCommonMethod.GetSystemCode)
INSERT INTO [SYSCODESM] ([CODEM_ID], [DESCRIPTION]) VALUES
    (1, 'Country'), (2, 'Nationality'), (5, 'Religion'), (6, 'Interview Type'), (7, 'Medical Test Status'),
    (8, 'Accommodation Type'), (13, 'Vehicle Type'), (14, 'Transportation Request Type'), (16, 'End of Service Type');

-- Views: masters and administration


-- Views: users, access and home


-- Views: recruitment, part one


-- Views: recruitment, part two


-- Views: employees


-- Views: projects and mobilisation


-- Views: accommodation and transport
CREATE VIEW IF NOT EXISTS [VW_AccommodationDetails] AS
SELECT a.AccommodationID, b.BuildingnName, r.RoomNumber, rc.RoomCategory, CAST(IFNULL(a.Status, 0) AS bit) AS Status
FROM Accommodation a LEFT JOIN Building b ON b.BuildingID = a.BuildingID
LEFT JOIN Room r ON r.RoomID = a.RoomID LEFT JOIN RoomCategory rc ON rc.RoomCategoryID = a.RoomCategory;

CREATE VIEW IF NOT EXISTS [VW_AccommodationVisiterData] AS
SELECT v.RequestID, b.BuildingnName, v.VisiterEmployeeID, e.EmployeeNumber, e.FullName, c.CategoryName,
    strftime('%m/%d/%Y', v.VisitDate) AS VisitDate, substr(v.VisitTime, 1, 5) AS VisitTime, v.Reason
FROM AccommodationVisit v LEFT JOIN Building b ON b.BuildingID = v.BuildingID
LEFT JOIN Employee e ON e.EmployeeID = v.VisiterEmployeeID LEFT JOIN Category c ON c.CategoryID = e.CategoryID;

CREATE VIEW IF NOT EXISTS [VW_EmployeeAccommodation] AS
SELECT ea.ID, ea.BuildingID, ea.RoomID, b.BuildingnName, rc.RoomCategory, r.RoomNumber, ea.EmployeeNumber, e.FullName,
    CAST(IFNULL(ea.Status, 0) AS bit) AS Status, strftime('%m/%d/%Y', ea.CheckINDate) AS CheckINDates,
    strftime('%m/%d/%Y', ea.CheckOutDate) AS CheckOutDates, ea.Remarks
FROM EmployeeAcoommdation ea LEFT JOIN Accommodation a ON a.AccommodationID = ea.AccommodationID
LEFT JOIN Building b ON b.BuildingID = ea.BuildingID LEFT JOIN Room r ON r.RoomID = ea.RoomID
LEFT JOIN RoomCategory rc ON rc.RoomCategoryID = a.RoomCategory
LEFT JOIN Employee e ON e.EmployeeID = (SELECT MIN(EmployeeID) FROM Employee WHERE EmployeeNumber = ea.EmployeeNumber);

CREATE VIEW IF NOT EXISTS [VW_GetProjectMonitorData] AS
SELECT pm.ProjectMonitorID, c.ClientName, pm.Project_StartDate, pm.Project_EndDate, pm.Project_Status, l.LocationName,
    IFNULL(pm.Latitude, l.Latitude) AS Latitude, IFNULL(pm.Longitude, l.Longitude) AS Longitude, c.ID
FROM ProjectMonitorMaster pm LEFT JOIN Client c ON c.ID = pm.CustomerID
LEFT JOIN Location l ON l.LocationID = CAST(pm.Location AS int);

CREATE VIEW IF NOT EXISTS [VW_GetTransportationReqDetails] AS
SELECT t.TransportRequestID, t.ProjectMonitorID, pm.ProjectName, pm.PurchaseOrderNumber, t.CustomerID, c.ClientName,
    b.BuildingnName AS FromLocation, l.LocationName AS ToLocation,
    strftime('%m/%d/%Y', pm.Project_StartDate) AS Project_StartDate, strftime('%m/%d/%Y', pm.Project_EndDate) AS Project_EndDate,
    b.BuildingLatitude, b.BuildingLongitude, IFNULL(pm.Latitude, l.Latitude) AS Latitude, IFNULL(pm.Longitude, l.Longitude) AS Longitude,
    t.Status, t.DriverID, d.FullName, v.VehicleNumber
FROM TransportRequest t LEFT JOIN ProjectMonitorMaster pm ON pm.ProjectMonitorID = t.ProjectMonitorID
LEFT JOIN Client c ON c.ID = t.CustomerID LEFT JOIN Building b ON b.BuildingID = CAST(t.FromLocation AS int)
LEFT JOIN Location l ON l.LocationID = CAST(pm.Location AS int)
LEFT JOIN Employee d ON d.EmployeeID = t.DriverID LEFT JOIN Vehicle v ON v.VehicleID = t.VehicleID;

CREATE VIEW IF NOT EXISTS [VW_GetTransportationRequestMaster] AS
SELECT m.RequestID, m.TransportationRequestID, strftime('%m/%d/%Y', m.RequestDate) AS RequestDates, m.FromLocation, m.ToLocation,
    m.Reason, m.Status, CAST(NULL AS int) AS DriverID, s.DESCRIPTION AS TransportReqType, e.FullName AS RequestedBy
FROM TransportationRequestMaster m LEFT JOIN SYSCODESD s ON s.CODEM_ID = 14 AND s.CODE_REF = m.TransportationRequestID
LEFT JOIN Employee e ON e.EmployeeID = m.RequestBy;


-- Views: equipment

