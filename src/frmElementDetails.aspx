<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="frmElementDetails.aspx.cs" Inherits="MasterForms_frmElementDetails" %>
<%@ Register Assembly="AjaxControlToolkit" Namespace="AjaxControlToolkit" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head>
    <title>Element Details</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <script type="text/javascript">
        //puts the id of the specification picked from the list into hdnSpecid
        function SpecificationSelected(source, eventArgs) {
            document.getElementById('<%= hdnSpecid.ClientID %>').value = eventArgs.get_value();
        }
    </script>
    <asp:UpdatePanel ID="UpdatePanel4" runat="server">
        <ContentTemplate>
            <table>
                <tr>
                    <td><asp:Label ID="Label5" runat="server" Text="Specification" /></td>
                    <td>
                        <asp:TextBox ID="txtSpecification" runat="server" Width="300px" AutoPostBack="True" OnTextChanged="txtSpecification_TextChanged" />
                        <cc1:AutoCompleteExtender ID="aceeditspecification" runat="server" TargetControlID="txtSpecification"
                            ServicePath="~/SpecificationService.asmx" ServiceMethod="GetSpecificationList" MinimumPrefixLength="1"
                            CompletionSetCount="20" OnClientItemSelected="SpecificationSelected" />
                        <cc1:TextBoxWatermarkExtender ID="TBWE2" runat="server" TargetControlID="txtSpecification"
                            WatermarkText="Type Alphabet to Get Specification List" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label1" runat="server" Text="Grade" /></td>
                    <td>
                        <asp:DropDownList ID="ddlGrade" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddlGrade_SelectedIndexChanged" />
                        <asp:Button ID="btnAddGrade" runat="server" Text="Add Grade" />
                        <cc1:ModalPopupExtender ID="mdlPopupNewGrade" runat="server" TargetControlID="btnAddGrade"
                            PopupControlID="pnlNewGrade" CancelControlID="btnCancel" />
                    </td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label3" runat="server" Text="Test Category" /></td>
                    <td><asp:DropDownList ID="ddltestcategory" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddltestcategory_SelectedIndexChanged" /></td>
                </tr>
                <tr>
                    <td><asp:Label ID="Label2" runat="server" Text="Test Type" /></td>
                    <td>
                        <asp:DropDownList ID="ddltesttype" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddltesttype_SelectedIndexChanged" />
                        <asp:Button ID="btnAddTestType" runat="server" Text="Add Test Type" />
                        <cc1:ModalPopupExtender ID="mdlPopupNewTestType" runat="server" TargetControlID="btnAddTestType"
                            PopupControlID="pnlNewTestType" CancelControlID="btnCancelTestType" />
                    </td>
                </tr>
            </table>
            <asp:GridView ID="gridPara" runat="server" AutoGenerateColumns="False" DataKeyNames="ParaID"
                OnRowEditing="gridPara_RowEditing" OnRowUpdating="gridPara_RowUpdating" OnRowCancelingEdit="gridPara_RowCancelingEdit"
                OnRowDeleting="gridPara_RowDeleting" OnRowDataBound="gridPara_RowDataBound">
                <Columns>
                    <asp:TemplateField>
                        <HeaderTemplate>
                            <asp:Button ID="btnAdd" runat="server" Text="Add" OnClick="btnAdd_Click" />
                        </HeaderTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Para Name">
                        <ItemTemplate><%# Eval("ParaNm") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="txtpara" runat="server" Text='<%# Eval("ParaNm") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Min Value">
                        <ItemTemplate><%# Eval("MinValue") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="txtminval" runat="server" Text='<%# Eval("MinValue") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Max Value">
                        <ItemTemplate><%# Eval("MaxValue") %></ItemTemplate>
                        <EditItemTemplate>
                            <asp:TextBox ID="txtmaxval" runat="server" Text='<%# Eval("MaxValue") %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:TemplateField HeaderText="Default">
                        <ItemTemplate>
                            <asp:CheckBox ID="chkdefault" runat="server" Enabled="false" Checked='<%# Convert.ToString(Eval("SetDefault")) == "True" %>' />
                        </ItemTemplate>
                        <EditItemTemplate>
                            <asp:CheckBox ID="chkdefault" runat="server" Checked='<%# Convert.ToString(Eval("SetDefault")) == "True" %>' />
                        </EditItemTemplate>
                    </asp:TemplateField>
                    <asp:CommandField ShowEditButton="True" />
                    <asp:CommandField ShowDeleteButton="True" />
                </Columns>
            </asp:GridView>
        </ContentTemplate>
    </asp:UpdatePanel>
    <asp:HiddenField ID="hdnSpecid" runat="server" />
    <asp:Panel ID="pnlNewGrade" runat="server" style="position:fixed; top:20%; left:30%; padding:10px; background:#fff; border:1px solid #888;">
        <asp:Label ID="lblEnterGrade" runat="server" Text="Add Grade" Font-Bold="True" />
        <asp:Panel ID="pnlGrade" runat="server">
            <asp:UpdatePanel ID="upGradeInfo" runat="server">
                <ContentTemplate>
                    <table>
                        <tr>
                            <td><asp:Label ID="lblEnterGradeName" runat="server" Text="Grade" /><asp:Label ID="lblcGrade" runat="server" Text="*" ForeColor="Red" /></td>
                            <td><asp:TextBox ID="txtGradeCode" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="lblEnterDescription" runat="server" Text="Description" /></td>
                            <td><asp:TextBox ID="txtGradeDesc" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="Label11" runat="server" Text="Test Category" /><asp:Label ID="Label12" runat="server" Text="*" ForeColor="Red" /></td>
                            <td><asp:DropDownList ID="ddladdtestCategory" runat="server" AutoPostBack="True" OnSelectedIndexChanged="ddladdtestCategory_SelectedIndexChanged" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="Label7" runat="server" Text="Test Type" /><asp:Label ID="Label8" runat="server" Text="*" ForeColor="Red" /></td>
                            <td><asp:DropDownList ID="ddladdtesttype" runat="server" /></td>
                        </tr>
                    </table>
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:Button ID="btnSaveGrade" runat="server" Text="Save" OnClick="btnSaveGrade_Click" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" />
        </asp:Panel>
    </asp:Panel>
    <asp:Panel ID="pnlNewTestType" runat="server" style="position:fixed; top:20%; left:30%; padding:10px; background:#fff; border:1px solid #888;">
        <asp:Label ID="lblEnterTestType" runat="server" Text="Add Test Type" Font-Bold="True" />
        <asp:Panel ID="pnlTestType" runat="server">
            <asp:UpdatePanel ID="upTestTypeInfo" runat="server">
                <ContentTemplate>
                    <table>
                        <tr>
                            <td><asp:Label ID="lblEnterTestTypeName" runat="server" Text="Test Type" /><asp:Label ID="lblcTestType" runat="server" Text="*" ForeColor="Red" /></td>
                            <td><asp:TextBox ID="txtTestType" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="Label13" runat="server" Text="Description" /></td>
                            <td><asp:TextBox ID="txtDescription" runat="server" /></td>
                        </tr>
                        <tr>
                            <td><asp:Label ID="Label14" runat="server" Text="Observation" /></td>
                            <td>
                                <asp:RadioButton ID="rdbtnYes" runat="server" GroupName="Observation" Text="Yes" />
                                <asp:RadioButton ID="rdbtnNo" runat="server" GroupName="Observation" Text="No" Checked="True" />
                            </td>
                        </tr>
                    </table>
                </ContentTemplate>
            </asp:UpdatePanel>
            <asp:Button ID="btnSaveTestType" runat="server" Text="Save" OnClick="btnSaveTestType_Click" />
            <asp:Button ID="btnCancelTestType" runat="server" Text="Cancel" />
        </asp:Panel>
    </asp:Panel>
    </form>
</body>
</html>
